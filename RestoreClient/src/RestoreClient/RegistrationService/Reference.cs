namespace RestoreClient.RegistrationService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendDataReult", Namespace="http://schemas.datacontract.org/2004/07/WcfService_ClientRegisteration")]
    [System.SerializableAttribute()]
    public class SendDataReult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BackupServerToApplyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool BoolResultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SendDataStatusField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BackupServerToApply {
            get {
                return this.BackupServerToApplyField;
            }
            set {
                if ((object.ReferenceEquals(this.BackupServerToApplyField, value) != true)) {
                    this.BackupServerToApplyField = value;
                    this.RaisePropertyChanged("BackupServerToApply");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool BoolResult {
            get {
                return this.BoolResultField;
            }
            set {
                if ((this.BoolResultField.Equals(value) != true)) {
                    this.BoolResultField = value;
                    this.RaisePropertyChanged("BoolResult");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result {
            get {
                return this.ResultField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultField, value) != true)) {
                    this.ResultField = value;
                    this.RaisePropertyChanged("Result");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SendDataStatus {
            get {
                return this.SendDataStatusField;
            }
            set {
                if ((this.SendDataStatusField.Equals(value) != true)) {
                    this.SendDataStatusField = value;
                    this.RaisePropertyChanged("SendDataStatus");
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
}


namespace RestoreClient.RegistrationService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RegistrationService.IServiceClientReg")]
    public interface IServiceClientReg {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceClientReg/GetInstallerVer", ReplyAction="http://tempuri.org/IServiceClientReg/GetInstallerVerResponse")]
        double GetInstallerVer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceClientReg/SendRegData", ReplyAction="http://tempuri.org/IServiceClientReg/SendRegDataResponse")]
        RestoreClient.RegistrationService.SendDataReult SendRegData(RegisterationData regData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceClientReg/SendUpdateData", ReplyAction="http://tempuri.org/IServiceClientReg/SendUpdateDataResponse")]
        RestoreClient.RegistrationService.SendDataReult SendUpdateData(RegisterationData UpdateData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceClientReg/VerifyAccount", ReplyAction="http://tempuri.org/IServiceClientReg/VerifyAccountResponse")]
        bool VerifyAccount(string UserName, string UserPassword, string StationName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceClientReg/VerifyEncryption", ReplyAction="http://tempuri.org/IServiceClientReg/VerifyEncryptionResponse")]
        bool VerifyEncryption(string UserName, string UserPassword, string StationName, string Encryption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceClientReg/GetUserData", ReplyAction="http://tempuri.org/IServiceClientReg/GetUserDataResponse")]
        RestoreClient.RegistrationService.RegisterationData GetUserData(string UserName, string Password, string StationName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceClientReg/GetUserServer", ReplyAction="http://tempuri.org/IServiceClientReg/GetUserServerResponse")]
        string GetUserServer(string UserName, string UserPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceClientReg/GetUserStations", ReplyAction="http://tempuri.org/IServiceClientReg/GetUserStationsResponse")]
        string[] GetUserStations(string UserName, string UserPassword);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServiceClientRegClient : System.ServiceModel.ClientBase<RestoreClient.RegistrationService.IServiceClientReg>, RestoreClient.RegistrationService.IServiceClientReg {
        
        public ServiceClientRegClient() {
        }
        
        public ServiceClientRegClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceClientRegClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceClientRegClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceClientRegClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public double GetInstallerVer() {
            return base.Channel.GetInstallerVer();
        }
        
        public RestoreClient.RegistrationService.SendDataReult SendRegData(RestoreClient.RegistrationService.RegisterationData regData) {
            return base.Channel.SendRegData(regData);
        }
        
        public RestoreClient.RegistrationService.SendDataReult SendUpdateData(RestoreClient.RegistrationService.RegisterationData UpdateData) {
            return base.Channel.SendUpdateData(UpdateData);
        }
        
        public bool VerifyAccount(string UserName, string UserPassword, string StationName) {
            return base.Channel.VerifyAccount(UserName, UserPassword, StationName);
        }
        
        public bool VerifyEncryption(string UserName, string UserPassword, string StationName, string Encryption) {
            return base.Channel.VerifyEncryption(UserName, UserPassword, StationName, Encryption);
        }
        
        public RestoreClient.RegistrationService.RegisterationData GetUserData(string UserName, string Password, string StationName) {
            return base.Channel.GetUserData(UserName, Password, StationName);
        }
        
        public string GetUserServer(string UserName, string UserPassword) {
            return base.Channel.GetUserServer(UserName, UserPassword);
        }
        
        public string[] GetUserStations(string UserName, string UserPassword) {
            return base.Channel.GetUserStations(UserName, UserPassword);
        }
    }
}
