namespace RestoreClient.RestoreService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DownloadRequest", Namespace="http://schemas.datacontract.org/2004/07/RestoreServer")]
    [System.SerializableAttribute()]
    public partial class DownloadRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RequestFileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string clientNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long positionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string stationNameField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestFileName {
            get {
                return this.RequestFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.RequestFileNameField, value) != true)) {
                    this.RequestFileNameField = value;
                    this.RaisePropertyChanged("RequestFileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string clientName {
            get {
                return this.clientNameField;
            }
            set {
                if ((object.ReferenceEquals(this.clientNameField, value) != true)) {
                    this.clientNameField = value;
                    this.RaisePropertyChanged("clientName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long position {
            get {
                return this.positionField;
            }
            set {
                if ((this.positionField.Equals(value) != true)) {
                    this.positionField = value;
                    this.RaisePropertyChanged("position");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string stationName {
            get {
                return this.stationNameField;
            }
            set {
                if ((object.ReferenceEquals(this.stationNameField, value) != true)) {
                    this.stationNameField = value;
                    this.RaisePropertyChanged("stationName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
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
        RestoreClient.RestoreService.RemoteFileInfo GetReadyFolderRepresentation(RestoreClient.RestoreService.DownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/GetSpecificFilePart", ReplyAction="http://tempuri.org/IServiceRestoreServer/GetSpecificFilePartResponse")]
        byte[] GetSpecificFilePart(string clientName, string stationName, string password, string relativePartFullPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/GetClientStations", ReplyAction="http://tempuri.org/IServiceRestoreServer/GetClientStationsResponse")]
        string[] GetClientStations(string clientName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/RemoveExistingFolderRepresentation", ReplyAction="http://tempuri.org/IServiceRestoreServer/RemoveExistingFolderRepresentationResponse")]
        void RemoveExistingFolderRepresentation(string clientName, string stationName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/GetFolderRepresentation_Lenght", ReplyAction="http://tempuri.org/IServiceRestoreServer/GetFolderRepresentation_LenghtResponse")]
        long GetFolderRepresentation_Lenght(string clientName, string stationName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRestoreServer/GetFolderVersions", ReplyAction="http://tempuri.org/IServiceRestoreServer/GetFolderVersionsResponse")]
        System.Collections.Generic.Dictionary<System.DateTime, string> GetFolderVersions(string clientName, string stationName, string password, string relativeRoot);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceRestoreServerClient : System.ServiceModel.ClientBase<RestoreClient.RestoreService.IServiceRestoreServer>, RestoreClient.RestoreService.IServiceRestoreServer {
        
        public ServiceRestoreServerClient() {
        }
        
        public ServiceRestoreServerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceRestoreServerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceRestoreServerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceRestoreServerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public double GetRestoreClientVer() {
            return base.Channel.GetRestoreClientVer();
        }
        
        public RestoreSystem.DataObjects.FolderRepresentation GetFolderRepresentation(string clientName, string stationName, string password, string relativeRoot, bool singleLevel) {
            return base.Channel.GetFolderRepresentation(clientName, stationName, password, relativeRoot, singleLevel);
        }
        
        public RestoreSystem.DataObjects.FolderRepresentation GetFolderRepresentation2(string clientName, string stationName, string password, string relativeRoot, bool singleLevel) {
            return base.Channel.GetFolderRepresentation2(clientName, stationName, password, relativeRoot, singleLevel);
        }
        
        public string CreateFolderRepresentation(string clientName, string stationName, string password, string relativeRoot) {
            return base.Channel.CreateFolderRepresentation(clientName, stationName, password, relativeRoot);
        }
        
        public string CreateFolderRepresentation2(string clientName, string stationName, string password, string relativeRoot) {
            return base.Channel.CreateFolderRepresentation2(clientName, stationName, password, relativeRoot);
        }
        
        public string CreateFolderRepresentationSplited(string clientName, string stationName, string password, string relativeRoot, string requestId) {
            return base.Channel.CreateFolderRepresentationSplited(clientName, stationName, password, relativeRoot, requestId);
        }
        
        public RestoreSystem.DataObjects.FileRepresentation GetFileRepresentation(string requestID, string fileName) {
            return base.Channel.GetFileRepresentation(requestID, fileName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RestoreClient.RestoreService.RemoteFileInfo RestoreClient.RestoreService.IServiceRestoreServer.GetReadyFolderRepresentation(RestoreClient.RestoreService.DownloadRequest request) {
            return base.Channel.GetReadyFolderRepresentation(request);
        }
        
        public long GetReadyFolderRepresentation(string RequestFileName, string clientName, long position, string stationName, out string StreamFileName, out System.IO.Stream FileByteStream) {
            RestoreClient.RestoreService.DownloadRequest inValue = new RestoreClient.RestoreService.DownloadRequest();
            inValue.RequestFileName = RequestFileName;
            inValue.clientName = clientName;
            inValue.position = position;
            inValue.stationName = stationName;
            RestoreClient.RestoreService.RemoteFileInfo retVal = ((RestoreClient.RestoreService.IServiceRestoreServer)(this)).GetReadyFolderRepresentation(inValue);
            StreamFileName = retVal.StreamFileName;
            FileByteStream = retVal.FileByteStream;
            return retVal.Length;
        }
        
        public byte[] GetSpecificFilePart(string clientName, string stationName, string password, string relativePartFullPath) {
            return base.Channel.GetSpecificFilePart(clientName, stationName, password, relativePartFullPath);
        }
        
        public string[] GetClientStations(string clientName) {
            return base.Channel.GetClientStations(clientName);
        }
        
        public void RemoveExistingFolderRepresentation(string clientName, string stationName) {
            base.Channel.RemoveExistingFolderRepresentation(clientName, stationName);
        }
        
        public long GetFolderRepresentation_Lenght(string clientName, string stationName) {
            return base.Channel.GetFolderRepresentation_Lenght(clientName, stationName);
        }
        
        public System.Collections.Generic.Dictionary<System.DateTime, string> GetFolderVersions(string clientName, string stationName, string password, string relativeRoot) {
            return base.Channel.GetFolderVersions(clientName, stationName, password, relativeRoot);
        }
    }
}
