namespace TorvoTro.RegisterUserService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RegisterUserServiceClient : System.ServiceModel.ClientBase<IRegisterUserService>, IRegisterUserService {
        
        private System.ServiceModel.ClientBase<IRegisterUserService>.BeginOperationDelegate onBeginSendGuidToEmailDelegate;
        
        private System.ServiceModel.ClientBase<IRegisterUserService>.EndOperationDelegate onEndSendGuidToEmailDelegate;
        
        private System.Threading.SendOrPostCallback onSendGuidToEmailCompletedDelegate;

        private System.ServiceModel.ClientBase<IRegisterUserService>.BeginOperationDelegate onBeginCreateAccountDelegate;
        
        private System.ServiceModel.ClientBase<IRegisterUserService>.EndOperationDelegate onEndCreateAccountDelegate;
        
        private System.Threading.SendOrPostCallback onCreateAccountCompletedDelegate;

        private System.ServiceModel.ClientBase<IRegisterUserService>.BeginOperationDelegate onBeginAccountExistsDelegate;
        
        private System.ServiceModel.ClientBase<IRegisterUserService>.EndOperationDelegate onEndAccountExistsDelegate;
        
        private System.Threading.SendOrPostCallback onAccountExistsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRegisterUserService>.BeginOperationDelegate onBeginNotifySuccessfulInstallationDelegate;
        
        private System.ServiceModel.ClientBase<IRegisterUserService>.EndOperationDelegate onEndNotifySuccessfulInstallationDelegate;
        
        private System.Threading.SendOrPostCallback onNotifySuccessfulInstallationCompletedDelegate;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterUserServiceClient"/> class.
        /// </summary>
        public RegisterUserServiceClient() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterUserServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration name</param>
        public RegisterUserServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterUserServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration name</param>
        /// <param name="remoteAddress">The remote address</param>
        public RegisterUserServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterUserServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration name</param>
        /// <param name="remoteAddress">The remote address</param>
        public RegisterUserServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterUserServiceClient"/> class.
        /// </summary>
        /// <param name="binding">The binding</param>
        /// <param name="remoteAddress">The remote address</param>
        public RegisterUserServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Occurs when the SendGuidToEmail operation completes.
        /// </summary>
        public event System.EventHandler<SendGuidToEmailCompletedEventArgs> SendGuidToEmailCompleted;

        /// <summary>
        /// Occurs when the CreateAccount operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CreateAccountCompleted;

        /// <summary>
        /// Occurs when the AccountExists operation completes.
        /// </summary>
        public event System.EventHandler<AccountExistsCompletedEventArgs> AccountExistsCompleted;

        /// <summary>
        /// Occurs when the NotifySuccessfulInstallation operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> NotifySuccessfulInstallationCompleted;

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public string SendGuidToEmail(string email) {
            return base.Channel.SendGuidToEmail(email);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendGuidToEmail(string email, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendGuidToEmail(email, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndSendGuidToEmail(System.IAsyncResult result) {
            return base.Channel.EndSendGuidToEmail(result);
        }
        
        private System.IAsyncResult OnBeginSendGuidToEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            return ((TorvoTro.RegisterUserService.IRegisterUserService)(this)).BeginSendGuidToEmail(email, callback, asyncState);
        }

        private object[] OnEndSendGuidToEmail(System.IAsyncResult result) {
            string retVal = ((TorvoTro.RegisterUserService.IRegisterUserService)(this)).EndSendGuidToEmail(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSendGuidToEmailCompleted(object state) {
            if ((this.SendGuidToEmailCompleted != null)) {
                System.ServiceModel.ClientBase<IRegisterUserService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRegisterUserService>.InvokeAsyncCompletedEventArgs)(state));
                this.SendGuidToEmailCompleted(this, new SendGuidToEmailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendGuidToEmailAsync(string email) {
            this.SendGuidToEmailAsync(email, null);
        }
        
        public void SendGuidToEmailAsync(string email, object userState) {
            if ((this.onBeginSendGuidToEmailDelegate == null)) {
                this.onBeginSendGuidToEmailDelegate = new System.ServiceModel.ClientBase<IRegisterUserService>.BeginOperationDelegate(this.OnBeginSendGuidToEmail);
            }
            if ((this.onEndSendGuidToEmailDelegate == null)) {
                this.onEndSendGuidToEmailDelegate = new System.ServiceModel.ClientBase<IRegisterUserService>.EndOperationDelegate(this.OnEndSendGuidToEmail);
            }
            if ((this.onSendGuidToEmailCompletedDelegate == null)) {
                this.onSendGuidToEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendGuidToEmailCompleted);
            }
            base.InvokeAsync(this.onBeginSendGuidToEmailDelegate, new object[] {
                        email}, this.onEndSendGuidToEmailDelegate, this.onSendGuidToEmailCompletedDelegate, userState);
        }

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public void CreateAccount(string email, string password) {
            base.Channel.CreateAccount(email, password);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateAccount(string email, string password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateAccount(email, password, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndCreateAccount(System.IAsyncResult result) {
            base.Channel.EndCreateAccount(result);
        }
        
        private System.IAsyncResult OnBeginCreateAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return ((TorvoTro.RegisterUserService.IRegisterUserService)(this)).BeginCreateAccount(email, password, callback, asyncState);
        }

        private object[] OnEndCreateAccount(System.IAsyncResult result) {
            ((TorvoTro.RegisterUserService.IRegisterUserService)(this)).EndCreateAccount(result);
            return null;
        }
        
        private void OnCreateAccountCompleted(object state) {
            if ((this.CreateAccountCompleted != null)) {
                System.ServiceModel.ClientBase<IRegisterUserService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRegisterUserService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateAccountCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateAccountAsync(string email, string password) {
            this.CreateAccountAsync(email, password, null);
        }
        
        public void CreateAccountAsync(string email, string password, object userState) {
            if ((this.onBeginCreateAccountDelegate == null)) {
                this.onBeginCreateAccountDelegate = new System.ServiceModel.ClientBase<IRegisterUserService>.BeginOperationDelegate(this.OnBeginCreateAccount);
            }
            if ((this.onEndCreateAccountDelegate == null)) {
                this.onEndCreateAccountDelegate = new System.ServiceModel.ClientBase<IRegisterUserService>.EndOperationDelegate(this.OnEndCreateAccount);
            }
            if ((this.onCreateAccountCompletedDelegate == null)) {
                this.onCreateAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateAccountCompleted);
            }
            base.InvokeAsync(this.onBeginCreateAccountDelegate, new object[] {
                        email,
                        password}, this.onEndCreateAccountDelegate, this.onCreateAccountCompletedDelegate, userState);
        }

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public bool AccountExists(string email) {
            return base.Channel.AccountExists(email);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAccountExists(string email, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAccountExists(email, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndAccountExists(System.IAsyncResult result) {
            return base.Channel.EndAccountExists(result);
        }
        
        private System.IAsyncResult OnBeginAccountExists(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            return ((TorvoTro.RegisterUserService.IRegisterUserService)(this)).BeginAccountExists(email, callback, asyncState);
        }

        private object[] OnEndAccountExists(System.IAsyncResult result) {
            bool retVal = ((TorvoTro.RegisterUserService.IRegisterUserService)(this)).EndAccountExists(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAccountExistsCompleted(object state) {
            if ((this.AccountExistsCompleted != null)) {
                System.ServiceModel.ClientBase<IRegisterUserService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRegisterUserService>.InvokeAsyncCompletedEventArgs)(state));
                this.AccountExistsCompleted(this, new AccountExistsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AccountExistsAsync(string email) {
            this.AccountExistsAsync(email, null);
        }
        
        public void AccountExistsAsync(string email, object userState) {
            if ((this.onBeginAccountExistsDelegate == null)) {
                this.onBeginAccountExistsDelegate = new System.ServiceModel.ClientBase<IRegisterUserService>.BeginOperationDelegate(this.OnBeginAccountExists);
            }
            if ((this.onEndAccountExistsDelegate == null)) {
                this.onEndAccountExistsDelegate = new System.ServiceModel.ClientBase<IRegisterUserService>.EndOperationDelegate(this.OnEndAccountExists);
            }
            if ((this.onAccountExistsCompletedDelegate == null)) {
                this.onAccountExistsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAccountExistsCompleted);
            }
            base.InvokeAsync(this.onBeginAccountExistsDelegate, new object[] {
                        email}, this.onEndAccountExistsDelegate, this.onAccountExistsCompletedDelegate, userState);
        }

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public void NotifySuccessfulInstallation(string username) {
            base.Channel.NotifySuccessfulInstallation(username);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginNotifySuccessfulInstallation(string username, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginNotifySuccessfulInstallation(username, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndNotifySuccessfulInstallation(System.IAsyncResult result) {
            base.Channel.EndNotifySuccessfulInstallation(result);
        }
        
        private System.IAsyncResult OnBeginNotifySuccessfulInstallation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            return ((TorvoTro.RegisterUserService.IRegisterUserService)(this)).BeginNotifySuccessfulInstallation(username, callback, asyncState);
        }

        private object[] OnEndNotifySuccessfulInstallation(System.IAsyncResult result) {
            ((TorvoTro.RegisterUserService.IRegisterUserService)(this)).EndNotifySuccessfulInstallation(result);
            return null;
        }
        
        private void OnNotifySuccessfulInstallationCompleted(object state) {
            if ((this.NotifySuccessfulInstallationCompleted != null)) {
                System.ServiceModel.ClientBase<IRegisterUserService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRegisterUserService>.InvokeAsyncCompletedEventArgs)(state));
                this.NotifySuccessfulInstallationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void NotifySuccessfulInstallationAsync(string username) {
            this.NotifySuccessfulInstallationAsync(username, null);
        }
        
        public void NotifySuccessfulInstallationAsync(string username, object userState) {
            if ((this.onBeginNotifySuccessfulInstallationDelegate == null)) {
                this.onBeginNotifySuccessfulInstallationDelegate = new System.ServiceModel.ClientBase<IRegisterUserService>.BeginOperationDelegate(this.OnBeginNotifySuccessfulInstallation);
            }
            if ((this.onEndNotifySuccessfulInstallationDelegate == null)) {
                this.onEndNotifySuccessfulInstallationDelegate = new System.ServiceModel.ClientBase<IRegisterUserService>.EndOperationDelegate(this.OnEndNotifySuccessfulInstallation);
            }
            if ((this.onNotifySuccessfulInstallationCompletedDelegate == null)) {
                this.onNotifySuccessfulInstallationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnNotifySuccessfulInstallationCompleted);
            }
            base.InvokeAsync(this.onBeginNotifySuccessfulInstallationDelegate, new object[] {
                        username}, this.onEndNotifySuccessfulInstallationDelegate, this.onNotifySuccessfulInstallationCompletedDelegate, userState);
        }
    }

}
