namespace RestoreClient.RegistrationService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Name="RegisterationData", Namespace="http://schemas.datacontract.org/2004/07/RestoreServer")]
    [System.SerializableAttribute()]
    public partial class RegisterationData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EncryptKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FolderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FolderMaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FolderMinField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FolderNetworkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OransationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SeedLoadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SeedPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StationMaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StationMinField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StationNetworkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StationNewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StationNodupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UserPaymentField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Company {
            get {
                return this.CompanyField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyField, value) != true)) {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EncryptKey {
            get {
                return this.EncryptKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.EncryptKeyField, value) != true)) {
                    this.EncryptKeyField = value;
                    this.RaisePropertyChanged("EncryptKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Folder {
            get {
                return this.FolderField;
            }
            set {
                if ((object.ReferenceEquals(this.FolderField, value) != true)) {
                    this.FolderField = value;
                    this.RaisePropertyChanged("Folder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderMax {
            get {
                return this.FolderMaxField;
            }
            set {
                if ((object.ReferenceEquals(this.FolderMaxField, value) != true)) {
                    this.FolderMaxField = value;
                    this.RaisePropertyChanged("FolderMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderMin {
            get {
                return this.FolderMinField;
            }
            set {
                if ((object.ReferenceEquals(this.FolderMinField, value) != true)) {
                    this.FolderMinField = value;
                    this.RaisePropertyChanged("FolderMin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderNetwork {
            get {
                return this.FolderNetworkField;
            }
            set {
                if ((object.ReferenceEquals(this.FolderNetworkField, value) != true)) {
                    this.FolderNetworkField = value;
                    this.RaisePropertyChanged("FolderNetwork");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Oransation {
            get {
                return this.OransationField;
            }
            set {
                if ((object.ReferenceEquals(this.OransationField, value) != true)) {
                    this.OransationField = value;
                    this.RaisePropertyChanged("Oransation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SeedLoad {
            get {
                return this.SeedLoadField;
            }
            set {
                if ((this.SeedLoadField.Equals(value) != true)) {
                    this.SeedLoadField = value;
                    this.RaisePropertyChanged("SeedLoad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SeedPath {
            get {
                return this.SeedPathField;
            }
            set {
                if ((object.ReferenceEquals(this.SeedPathField, value) != true)) {
                    this.SeedPathField = value;
                    this.RaisePropertyChanged("SeedPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Station {
            get {
                return this.StationField;
            }
            set {
                if ((object.ReferenceEquals(this.StationField, value) != true)) {
                    this.StationField = value;
                    this.RaisePropertyChanged("Station");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StationMax {
            get {
                return this.StationMaxField;
            }
            set {
                if ((object.ReferenceEquals(this.StationMaxField, value) != true)) {
                    this.StationMaxField = value;
                    this.RaisePropertyChanged("StationMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StationMin {
            get {
                return this.StationMinField;
            }
            set {
                if ((object.ReferenceEquals(this.StationMinField, value) != true)) {
                    this.StationMinField = value;
                    this.RaisePropertyChanged("StationMin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool StationNetwork {
            get {
                return this.StationNetworkField;
            }
            set {
                if ((this.StationNetworkField.Equals(value) != true)) {
                    this.StationNetworkField = value;
                    this.RaisePropertyChanged("StationNetwork");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool StationNew {
            get {
                return this.StationNewField;
            }
            set {
                if ((this.StationNewField.Equals(value) != true)) {
                    this.StationNewField = value;
                    this.RaisePropertyChanged("StationNew");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool StationNodup {
            get {
                return this.StationNodupField;
            }
            set {
                if ((this.StationNodupField.Equals(value) != true)) {
                    this.StationNodupField = value;
                    this.RaisePropertyChanged("StationNodup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UserPayment {
            get {
                return this.UserPaymentField;
            }
            set {
                if ((this.UserPaymentField.Equals(value) != true)) {
                    this.UserPaymentField = value;
                    this.RaisePropertyChanged("UserPayment");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SendDataReult", Namespace="http://schemas.datacontract.org/2004/07/RestoreServer")]
    public enum SendDataReult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoRecord = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RegistrationService.IServiceClientReg")]
    public interface IServiceClientReg {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceClientReg/GetInstallerVer", ReplyAction="http://tempuri.org/IServiceClientReg/GetInstallerVerResponse")]
        double GetInstallerVer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceClientReg/SendRegData", ReplyAction="http://tempuri.org/IServiceClientReg/SendRegDataResponse")]
        RestoreClient.RegistrationService.SendDataReult SendRegData(RestoreClient.RegistrationService.RegisterationData regData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceClientReg/SendUpdateData", ReplyAction="http://tempuri.org/IServiceClientReg/SendUpdateDataResponse")]
        RestoreClient.RegistrationService.SendDataReult SendUpdateData(RestoreClient.RegistrationService.RegisterationData UpdateData);
        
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
    public interface IServiceClientRegChannel : RestoreClient.RegistrationService.IServiceClientReg, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ServiceClientRegClient : System.ServiceModel.ClientBase<RestoreClient.RegistrationService.IServiceClientReg>, RestoreClient.RegistrationService.IServiceClientReg {
        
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
