#pragma warning disable 1591

namespace TorvoTro.InstallerAuditingService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DisplayType", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Services.Folde" +
        "r")]
    public enum DisplayType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Silverlight,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Html,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HtmlWithSilverlight,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HtmlMobile,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HtmlTablet,
    }
}

namespace TorvoTro.InstallerAuditingService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="InstallerAuditingService.IInstallerAuditing")]
    public interface IInstallerAuditing {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthenticatedService/GetSessionUserContext", ReplyAction="http://tempuri.org/IAuthenticatedService/GetSessionUserContextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.InstallerAuditingService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.InstallerAuditingService.SessionUserContext GetSessionUserContext(string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthenticatedService/GetPasswordUserContext", ReplyAction="http://tempuri.org/IAuthenticatedService/GetPasswordUserContextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.InstallerAuditingService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.InstallerAuditingService.PasswordCredentialsUserContext GetPasswordUserContext(string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthenticatedService/GetGuestUserContext", ReplyAction="http://tempuri.org/IAuthenticatedService/GetGuestUserContextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.InstallerAuditingService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.InstallerAuditingService.GuestUserContext GetGuestUserContext();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInstallerAuditing/NotifyActivity", ReplyAction="http://tempuri.org/IInstallerAuditing/NotifyActivityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.InstallerAuditingService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        string NotifyActivity(TorvoTro.InstallerAuditingService.AbstractUserContext userContext, string Email, string Message, string IP, string InstGUID, string Version, string MachineName, byte[] LogFileContents);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInstallerAuditing/GetNotifyActivityStatus", ReplyAction="http://tempuri.org/IInstallerAuditing/GetNotifyActivityStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.InstallerAuditingService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        string GetNotifyActivityStatus(TorvoTro.InstallerAuditingService.AbstractUserContext userContext, string flowTrackingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInstallerAuditing/TestService", ReplyAction="http://tempuri.org/IInstallerAuditing/TestServiceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.InstallerAuditingService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void TestService();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserIdentifierType", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
        "")]
    public enum UserIdentifierType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountID,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailAddress,
    }
}
