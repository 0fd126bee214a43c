#pragma warning disable 1591

namespace TorvoTro.AccountService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImpersonationAllowedReturn", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Services.Accou" +
        "nts")]
    public enum ImpersonationAllowedReturn : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAllowed,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AnyUser,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SelectedUsers,
    }
}

namespace TorvoTro.Controls {
    using System.Windows;
    using System.Windows.Markup;

    public delegate System.Windows.Media.Visual CreateContentFunction();
}

namespace TorvoTro.PingService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PingService.IPingService")]
    public interface IPingService {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPingService/TestConnection", ReplyAction="http://tempuri.org/IPingService/TestConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void TestConnection();
    }
}

namespace TorvoTro.AccountService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AccountService.IAccountService")]
    public interface IAccountService {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseEntityServiceOf_Account/Exists", ReplyAction="http://tempuri.org/IBaseEntityServiceOf_Account/ExistsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        bool Exists(TorvoTro.AccountService.AbstractUserContext userContext, string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseEntityServiceOf_Account/GetByID", ReplyAction="http://tempuri.org/IBaseEntityServiceOf_Account/GetByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.Account GetByID(TorvoTro.AccountService.AbstractUserContext userContext, string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseEntityServiceOf_Account/GetAll", ReplyAction="http://tempuri.org/IBaseEntityServiceOf_Account/GetAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.Account[] GetAll(TorvoTro.AccountService.AbstractUserContext userContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseEntityServiceOf_Account/Save", ReplyAction="http://tempuri.org/IBaseEntityServiceOf_Account/SaveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void Save(TorvoTro.AccountService.AbstractUserContext userContext, TorvoTro.AccountService.Account entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseEntityServiceOf_Account/Delete", ReplyAction="http://tempuri.org/IBaseEntityServiceOf_Account/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void Delete(TorvoTro.AccountService.AbstractUserContext userContext, string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseEntityServiceOf_Account/Search", ReplyAction="http://tempuri.org/IBaseEntityServiceOf_Account/SearchResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.Account[] Search(TorvoTro.AccountService.AbstractUserContext userContext, string searchFor, TorvoTro.AccountService.QueryMatchType matchType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecuredEntityServiceOf_PortalAdministratorModuleRight/GetMyModuleR" +
            "ights", ReplyAction="http://tempuri.org/ISecuredEntityServiceOf_PortalAdministratorModuleRight/GetMyModule" +
            "RightsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.PortalAdministratorModuleRight GetMyModuleRights(TorvoTro.AccountService.AbstractUserContext userContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecuredEntityServiceOf_PortalAdministratorModuleRight/GetAccountMo" +
            "duleRights", ReplyAction="http://tempuri.org/ISecuredEntityServiceOf_PortalAdministratorModuleRight/GetAcco" +
            "untModuleRightsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.PortalAdministratorModuleRight GetAccountModuleRights(TorvoTro.AccountService.AbstractUserContext userContext, string accountID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecuredEntityServiceOf_PortalAdministratorModuleRight/SetAccount" +
            "ModuleRights", ReplyAction="http://tempuri.org/ISecuredEntityServiceOf_PortalAdministratorModuleRight/SetAc" +
            "countModuleRightsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void SetAccountModuleRights(TorvoTro.AccountService.AbstractUserContext userContext, string accountID, TorvoTro.AccountService.PortalAdministratorModuleRight moduleRights);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecuredEntityServiceOf_PortalAdministratorModuleRight/GetGroupMod" +
            "uleRights", ReplyAction="http://tempuri.org/ISecuredEntityServiceOf_PortalAdministratorModuleRight/GetGroup" +
            "ModuleRightsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.PortalAdministratorModuleRight GetGroupModuleRights(TorvoTro.AccountService.AbstractUserContext userContext, string groupID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecuredEntityServiceOf_PortalAdministratorModuleRight/SetGroupM" +
            "oduleRights", ReplyAction="http://tempuri.org/ISecuredEntityServiceOf_PortalAdministratorModuleRight/SetGro" +
            "upModuleRightsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void SetGroupModuleRights(TorvoTro.AccountService.AbstractUserContext userContext, string groupID, TorvoTro.AccountService.PortalAdministratorModuleRight moduleRights);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/LoginUser", ReplyAction="http://tempuri.org/IAccountService/LoginUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.SessionUserContext LoginUser(TorvoTro.AccountService.AbstractUserContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/SetEmailAddress", ReplyAction="http://tempuri.org/IAccountService/SetEmailAddressResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void SetEmailAddress(TorvoTro.AccountService.AbstractUserContext context, string accountId, string newEmailAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/SetMyEmailAddress", ReplyAction="http://tempuri.org/IAccountService/SetMyEmailAddressResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void SetMyEmailAddress(TorvoTro.AccountService.AbstractUserContext context, string newEmailAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/CheckUserContext", ReplyAction="http://tempuri.org/IAccountService/CheckUserContextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void CheckUserContext(TorvoTro.AccountService.AbstractUserContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/GetAccountIDBySessionID", ReplyAction="http://tempuri.org/IAccountService/GetAccountIDBySessionIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        string GetAccountIDBySessionID(TorvoTro.AccountService.AbstractUserContext userContext, string sessionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/GetCurrentAccountID", ReplyAction="http://tempuri.org/IAccountService/GetCurrentAccountIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        string GetCurrentAccountID(TorvoTro.AccountService.AbstractUserContext userContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/GetCurrentAccount", ReplyAction="http://tempuri.org/IAccountService/GetCurrentAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.Account GetCurrentAccount(TorvoTro.AccountService.AbstractUserContext userContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/Logout", ReplyAction="http://tempuri.org/IAccountService/LogoutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void Logout(TorvoTro.AccountService.SessionUserContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/AddNewAccountByGroupsIDs", ReplyAction="http://tempuri.org/IAccountService/AddNewAccountByGroupsIDsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void AddNewAccountByGroupsIDs(TorvoTro.AccountService.AbstractUserContext userContext, TorvoTro.AccountService.Account account, string[] memberOf, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/AddNewAccount", ReplyAction="http://tempuri.org/IAccountService/AddNewAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void AddNewAccount(TorvoTro.AccountService.AbstractUserContext userContext, TorvoTro.AccountService.Account account, TorvoTro.AccountService.Group[] memberOf, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/SetPassword", ReplyAction="http://tempuri.org/IAccountService/SetPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void SetPassword(TorvoTro.AccountService.AbstractUserContext userContext, string accountId, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/ChangePassword", ReplyAction="http://tempuri.org/IAccountService/ChangePasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void ChangePassword(TorvoTro.AccountService.AbstractUserContext userContext, string oldPassword, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/GetByEmail", ReplyAction="http://tempuri.org/IAccountService/GetByEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.Account GetByEmail(TorvoTro.AccountService.AbstractUserContext userContext, string emailAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/AddModuleRights", ReplyAction="http://tempuri.org/IAccountService/AddModuleRightsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void AddModuleRights(TorvoTro.AccountService.AbstractUserContext userContext, string accountId, string moduleRightsClassName, bool isModuleRightsAdministrator);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/RemoveModuleRights", ReplyAction="http://tempuri.org/IAccountService/RemoveModuleRightsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void RemoveModuleRights(TorvoTro.AccountService.AbstractUserContext userContext, string accountId, string moduleRightsClassName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/GetAllModuleRights", ReplyAction="http://tempuri.org/IAccountService/GetAllModuleRightsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        string[] GetAllModuleRights(TorvoTro.AccountService.AbstractUserContext userContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/GetAccountModuleRightsList", ReplyAction="http://tempuri.org/IAccountService/GetAccountModuleRightsListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        string[] GetAccountModuleRightsList(TorvoTro.AccountService.AbstractUserContext userContext, string accountId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/SetAccountGroups", ReplyAction="http://tempuri.org/IAccountService/SetAccountGroupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void SetAccountGroups(TorvoTro.AccountService.AbstractUserContext userContext, string accountId, string[] groupsIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/GetAccountsForFolder", ReplyAction="http://tempuri.org/IAccountService/GetAccountsForFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.AccountSearchReturn GetAccountsForFolder(TorvoTro.AccountService.AbstractUserContext userContext, string folderid, int desiredCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/SearchAccountsInFolder", ReplyAction="http://tempuri.org/IAccountService/SearchAccountsInFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.AccountSearchReturn SearchAccountsInFolder(TorvoTro.AccountService.AbstractUserContext userContext, string folderid, string searchText, int desiredCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/SearchAccounts", ReplyAction="http://tempuri.org/IAccountService/SearchAccountsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.AccountSearchReturn SearchAccounts(TorvoTro.AccountService.AbstractUserContext userContext, string searchText, int desiredCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/ImpersonationAllowedForContext", ReplyAction="http://tempuri.org/IAccountService/ImpersonationAllowedForContextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.ImpersonationAllowedReturn ImpersonationAllowedForContext(TorvoTro.AccountService.AbstractUserContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/GetSpecifiedAccountsICanImpersonate", ReplyAction="http://tempuri.org/IAccountService/GetSpecifiedAccountsICanImpersonateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.Account[] GetSpecifiedAccountsICanImpersonate(TorvoTro.AccountService.AbstractUserContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/GetAccountIdsICanImpersonate", ReplyAction="http://tempuri.org/IAccountService/GetAccountIdsICanImpersonateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        TorvoTro.AccountService.EntityIdentifier[] GetAccountIdsICanImpersonate(TorvoTro.AccountService.AbstractUserContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAccountService/AddModuleRightsInstance", ReplyAction="http://tempuri.org/IAccountService/AddModuleRightsInstanceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoTro.AccountService.FrameworkFault), Action="http://tempuri.org/FrameworkFaultAction", Name="FrameworkFault", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Utilities" +
            "")]
        void AddModuleRightsInstance(TorvoTro.AccountService.AbstractUserContext userContext, string accountID, TorvoTro.AccountService.AbstractModuleRights rights);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryMatchType", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.Data.ORMapper")]
    public enum QueryMatchType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Equals,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EqualsWithoutCase,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contains,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContainsWithoutCase,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoesNotEqual,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GreaterThanOrEqualTo,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LessThanOrEqualTo,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GreaterThan,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LessThan,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exists,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoesNotExist,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsNotNull,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsNull,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EqualsToOtherField,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserAuthenticationType", Namespace="http://schemas.datacontract.org/2004/07/DecisionsFramework.ServiceLayer.Services.Accou" +
        "nts")]
    public enum UserAuthenticationType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActiveDirectory,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Password,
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
