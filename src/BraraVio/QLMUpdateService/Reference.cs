namespace BraraVio.QLMUpdateService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "9.0.5.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataWebService", Namespace="http://www.licensing-vendor.example/qlmweb")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebDataAccess.DataWebService.Payload.ResponsePayload))]
    public partial class DataWebService : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] CErrArrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CErrNumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CErrSrcField;
        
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
        public string[] CErrArr {
            get {
                return this.CErrArrField;
            }
            set {
                if ((object.ReferenceEquals(this.CErrArrField, value) != true)) {
                    this.CErrArrField = value;
                    this.RaisePropertyChanged("CErrArr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CErrNum {
            get {
                return this.CErrNumField;
            }
            set {
                if ((object.ReferenceEquals(this.CErrNumField, value) != true)) {
                    this.CErrNumField = value;
                    this.RaisePropertyChanged("CErrNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CErrSrc {
            get {
                return this.CErrSrcField;
            }
            set {
                if ((object.ReferenceEquals(this.CErrSrcField, value) != true)) {
                    this.CErrSrcField = value;
                    this.RaisePropertyChanged("CErrSrc");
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
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.5.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="InitSessionStatus", Namespace="http://www.licensing-vendor.example/qlmweb", IsReference=true)]
    public enum InitSessionStatus {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = 0,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidCredentials = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseLocked = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseShutdown = 3,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ComplianceServerInUse = 4,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseInCatchUpMode = 5,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        NeedActivation = 6,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseBackup = 7,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseMaintenance = 8,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectionFailed = 9,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        DotNetVersionNotSupported = 10,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        MaintenancePlanRequired = 11,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        MissingConnectionParameters = 12,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        EmailAlreadyRegistered = 13,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        LoginFailed = 14,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ClrVersionNotSupported = 15,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        LoginDisabled = 16,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ClrNotFound = 17,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        NoLdapConfiguration = 18,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordExpired = 19,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordMustBeChanged = 20,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        TokenisationNotAvailable = 21,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        TokenisationNotActive = 22,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        TokenNotValidated = 23,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        UnknownError = 255,
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "0.3.4.23632")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="User", Namespace="http://www.licensing-vendor.example/qlmweb", IsReference=true)]
    public partial class User : object {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string[] Access;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public global::System.DateTime AdmSDate;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public global::System.Nullable<int> AllowSwitchGroup;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool AliasValid;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CompName;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool ConfirmRequired;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool DelegatedAdmin;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Email;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public global::System.Nullable<int> EmailStyle;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool ExternalAdmin;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int FailedLogins;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int GroupID;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string GroupName;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool IgnoreExpiry;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string JobTitle;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string LastName;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool LdapAdmin;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime LdapSDate;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool LogDetails;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public global::System.DateTime LoginExpiryDate;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool LoginValid;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string[] MemberOf;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Name;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string NTName;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool PwdExpire;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public global::System.DateTime PwdExpiryDate;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PwdHash;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool PwdMustChangeAtNextLogon;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool PwdScramble;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PwdSalt;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Reference;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool SigningRequired;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int Style;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Telephone;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UserName;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UserType;
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.5.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="UpdatedInfo", Namespace="http://www.licensing-vendor.example/qlmweb", IsReference=true)]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(global::BraraVio.QLMUpdateService.DataWebService))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(global::BraraVio.QLMUpdateService.User))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(global::WebDataAccess.DataWebService.Payload.ResponsePayload))]
    public partial class UpdatedInfo : object {
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool LicenseInfoValid;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NewLicenseKey;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NewMaintenanceKey;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NewSubscriptionKey;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NewServiceExpiryDate;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NewSerialNo;
    }
}
