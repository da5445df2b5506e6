namespace DownloadManagers.RestoreService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServiceRestoreServerClient : System.ServiceModel.ClientBase<DownloadManagers.RestoreService.IServiceRestoreServer>, DownloadManagers.RestoreService.IServiceRestoreServer {
        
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
        DownloadManagers.RestoreService.RemoteFileInfo DownloadManagers.RestoreService.IServiceRestoreServer.GetReadyFolderRepresentation(DownloadManagers.RestoreService.DownloadRequest request) {
            return base.Channel.GetReadyFolderRepresentation(request);
        }
        
        public long GetReadyFolderRepresentation(string RequestFileName, string clientName, long position, string stationName, out string StreamFileName, out System.IO.Stream FileByteStream) {
            DownloadManagers.RestoreService.DownloadRequest inValue = new DownloadManagers.RestoreService.DownloadRequest();
            inValue.RequestFileName = RequestFileName;
            inValue.clientName = clientName;
            inValue.position = position;
            inValue.stationName = stationName;
            DownloadManagers.RestoreService.RemoteFileInfo retVal = ((DownloadManagers.RestoreService.IServiceRestoreServer)(this)).GetReadyFolderRepresentation(inValue);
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
    }
}
