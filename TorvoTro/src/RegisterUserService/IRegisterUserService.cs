#pragma warning disable 1591

namespace TorvoTro.RegisterUserService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RegisterUserService.IRegisterUserService")]
    public interface IRegisterUserService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegisterUserService/SendGuidToEmail", ReplyAction="http://tempuri.org/IRegisterUserService/SendGuidToEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/TorveNor.ServiceLayer.Utili" +
            "ties")]
        string SendGuidToEmail(string email);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRegisterUserService/SendGuidToEmail", ReplyAction="http://tempuri.org/IRegisterUserService/SendGuidToEmailResponse")]
        System.IAsyncResult BeginSendGuidToEmail(string email, System.AsyncCallback callback, object asyncState);
        
        string EndSendGuidToEmail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegisterUserService/CreateAccount", ReplyAction="http://tempuri.org/IRegisterUserService/CreateAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/TorveNor.ServiceLayer.Utili" +
            "ties")]
        void CreateAccount(string email, string password);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRegisterUserService/CreateAccount", ReplyAction="http://tempuri.org/IRegisterUserService/CreateAccountResponse")]
        System.IAsyncResult BeginCreateAccount(string email, string password, System.AsyncCallback callback, object asyncState);
        
        void EndCreateAccount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegisterUserService/AccountExists", ReplyAction="http://tempuri.org/IRegisterUserService/AccountExistsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/TorveNor.ServiceLayer.Utili" +
            "ties")]
        bool AccountExists(string email);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRegisterUserService/AccountExists", ReplyAction="http://tempuri.org/IRegisterUserService/AccountExistsResponse")]
        System.IAsyncResult BeginAccountExists(string email, System.AsyncCallback callback, object asyncState);
        
        bool EndAccountExists(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegisterUserService/NotifySuccessfulInstallation", ReplyAction="http://tempuri.org/IRegisterUserService/NotifySuccessfulInstallationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/TorveNor.ServiceLayer.Utili" +
            "ties")]
        void NotifySuccessfulInstallation(string username);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRegisterUserService/NotifySuccessfulInstallation", ReplyAction="http://tempuri.org/IRegisterUserService/NotifySuccessfulInstallationResponse")]
        System.IAsyncResult BeginNotifySuccessfulInstallation(string username, System.AsyncCallback callback, object asyncState);
        
        void EndNotifySuccessfulInstallation(System.IAsyncResult result);
    }
}

#pragma warning restore 1591
