namespace DownloadManagers.RestoreService {
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DownloadRequest", Namespace="http://schemas.datacontract.org/2004/07/RestoreServer")]
    public partial class DownloadRequest {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestFileName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string clientName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long position { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string stationName { get; set; }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoteFileInfo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RemoteFileInfo {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public long Length;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string StreamFileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream FileByteStream;
    }
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RestoreService.IServiceRestoreServer")]
    public interface IServiceRestoreServer {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/GetRestoreClientVer", ReplyAction="http://tempuri.org/IServiceRestoreServer/GetRestoreClientVerResponse")]
        double GetRestoreClientVer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/GetFolderRepresentation", ReplyAction="http://tempuri.org/IServiceRestoreServer/GetFolderRepresentationResponse")]
        RestoreSystem.DataObjects.FolderRepresentation GetFolderRepresentation(string clientName, string stationName, string password, string relativeRoot, bool singleLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/GetFolderRepresentation2", ReplyAction="http://tempuri.org/IServiceRestoreServer/GetFolderRepresentation2Response")]
        RestoreSystem.DataObjects.FolderRepresentation GetFolderRepresentation2(string clientName, string stationName, string password, string relativeRoot, bool singleLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/CreateFolderRepresentation", ReplyAction="http://tempuri.org/IServiceRestoreServer/CreateFolderRepresentationResponse")]
        string CreateFolderRepresentation(string clientName, string stationName, string password, string relativeRoot);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/CreateFolderRepresentation2", ReplyAction="http://tempuri.org/IServiceRestoreServer/CreateFolderRepresentation2Response")]
        string CreateFolderRepresentation2(string clientName, string stationName, string password, string relativeRoot);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/CreateFolderRepresentationSplited", ReplyAction="http://tempuri.org/IServiceRestoreServer/CreateFolderRepresentationSplitedResponse")]
        string CreateFolderRepresentationSplited(string clientName, string stationName, string password, string relativeRoot, string requestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/GetFileRepresentation", ReplyAction="http://tempuri.org/IServiceRestoreServer/GetFileRepresentationResponse")]
        RestoreSystem.DataObjects.FileRepresentation GetFileRepresentation(string requestID, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/GetReadyFolderRepresentation", ReplyAction="http://tempuri.org/IServiceRestoreServer/GetReadyFolderRepresentationResponse")]
        DownloadManagers.RestoreService.RemoteFileInfo GetReadyFolderRepresentation(DownloadManagers.RestoreService.DownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/GetSpecificFilePart", ReplyAction="http://tempuri.org/IServiceRestoreServer/GetSpecificFilePartResponse")]
        byte[] GetSpecificFilePart(string clientName, string stationName, string password, string relativePartFullPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/GetClientStations", ReplyAction="http://tempuri.org/IServiceRestoreServer/GetClientStationsResponse")]
        string[] GetClientStations(string clientName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/RemoveExistingFolderRepresentation", ReplyAction="http://tempuri.org/IServiceRestoreServer/RemoveExistingFolderRepresentationResponse")]
        void RemoveExistingFolderRepresentation(string clientName, string stationName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/GetFolderRepresentation_Lenght", ReplyAction="http://tempuri.org/IServiceRestoreServer/GetFolderRepresentation_LenghtResponse")]
        long GetFolderRepresentation_Lenght(string clientName, string stationName);
    }
}
