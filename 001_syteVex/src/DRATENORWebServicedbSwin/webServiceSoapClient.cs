namespace syteVex.DRATENORWebServicedbSwin {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class webServiceSoapClient : System.ServiceModel.ClientBase<webServiceSoap>, webServiceSoap {
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginIsUserValidDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndIsUserValidDelegate;
        
        private System.Threading.SendOrPostCallback onIsUserValidCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginIsUserValidWithVersionCheckDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndIsUserValidWithVersionCheckDelegate;
        
        private System.Threading.SendOrPostCallback onIsUserValidWithVersionCheckCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginGetLizenzNrDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndGetLizenzNrDelegate;
        
        private System.Threading.SendOrPostCallback onGetLizenzNrCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginGetLizenzBerechtigungDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndGetLizenzBerechtigungDelegate;
        
        private System.Threading.SendOrPostCallback onGetLizenzBerechtigungCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginGetLizenzDatumDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndGetLizenzDatumDelegate;
        
        private System.Threading.SendOrPostCallback onGetLizenzDatumCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginGetdbWebtransferDatumDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndGetdbWebtransferDatumDelegate;
        
        private System.Threading.SendOrPostCallback onGetdbWebtransferDatumCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginGetdbWaageDatumDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndGetdbWaageDatumDelegate;
        
        private System.Threading.SendOrPostCallback onGetdbWaageDatumCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginGetKBEberDatumDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndGetKBEberDatumDelegate;
        
        private System.Threading.SendOrPostCallback onGetKBEberDatumCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginGetdbPlanerUpdateVersionDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndGetdbPlanerUpdateVersionDelegate;
        
        private System.Threading.SendOrPostCallback onGetdbPlanerUpdateVersionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginGetdbPlusDatumDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndGetdbPlusDatumDelegate;
        
        private System.Threading.SendOrPostCallback onGetdbPlusDatumCompletedDelegate;

        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginGetFileListDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndGetFileListDelegate;
        
        private System.Threading.SendOrPostCallback onGetFileListCompletedDelegate;

        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginDeleteFileDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndDeleteFileDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginDatabaseExistsDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndDatabaseExistsDelegate;
        
        private System.Threading.SendOrPostCallback onDatabaseExistsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginDeleteDatabaseDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndDeleteDatabaseDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteDatabaseCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBegingetFileMD5ChecksumDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndgetFileMD5ChecksumDelegate;
        
        private System.Threading.SendOrPostCallback ongetFileMD5ChecksumCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBegingetDBMD5ChecksumDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndgetDBMD5ChecksumDelegate;
        
        private System.Threading.SendOrPostCallback ongetDBMD5ChecksumCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<webServiceSoap>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        /// <remarks/>
        public webServiceSoapClient() : 
                base(webServiceSoapClient.GetDefaultBinding(), webServiceSoapClient.GetDefaultEndpointAddress()) {
        }
        
        /// <remarks/>
        public webServiceSoapClient(EndpointConfiguration endpointConfiguration) : 
                base(webServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), webServiceSoapClient.GetEndpointAddress(endpointConfiguration)) {
        }
        
        /// <remarks/>
        public webServiceSoapClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(webServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        /// <remarks/>
        public webServiceSoapClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(webServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
        }
        
        /// <remarks/>
        public webServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Der CookieContainer kann nicht festgelegt werden. Stellen Sie sicher, dass d" +
                            "ie Bindung ein HttpCookieContainerBindingElement enthält.");
                }
            }
        }

        /// <remarks/>
        public event System.EventHandler<IsUserValidCompletedEventArgs> IsUserValidCompleted;
        
        /// <remarks/>
        public event System.EventHandler<IsUserValidWithVersionCheckCompletedEventArgs> IsUserValidWithVersionCheckCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetLizenzNrCompletedEventArgs> GetLizenzNrCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetLizenzBerechtigungCompletedEventArgs> GetLizenzBerechtigungCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetLizenzDatumCompletedEventArgs> GetLizenzDatumCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetdbWebtransferDatumCompletedEventArgs> GetdbWebtransferDatumCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetdbWaageDatumCompletedEventArgs> GetdbWaageDatumCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetKBEberDatumCompletedEventArgs> GetKBEberDatumCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetdbPlanerUpdateVersionCompletedEventArgs> GetdbPlanerUpdateVersionCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetdbPlusDatumCompletedEventArgs> GetdbPlusDatumCompleted;

        /// <remarks/>
        public event System.EventHandler<GetFileListCompletedEventArgs> GetFileListCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteFileCompleted;
        
        /// <remarks/>
        public event System.EventHandler<DatabaseExistsCompletedEventArgs> DatabaseExistsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteDatabaseCompleted;
        
        /// <remarks/>
        public event System.EventHandler<getFileMD5ChecksumCompletedEventArgs> getFileMD5ChecksumCompleted;
        
        /// <remarks/>
        public event System.EventHandler<getDBMD5ChecksumCompletedEventArgs> getDBMD5ChecksumCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginIsUserValid(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsUserValid(UserName, Password, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool webServiceSoap.EndIsUserValid(System.IAsyncResult result) {
            return base.Channel.EndIsUserValid(result);
        }
        
        private System.IAsyncResult OnBeginIsUserValid(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            return ((webServiceSoap)(this)).BeginIsUserValid(UserName, Password, callback, asyncState);
        }
        
        private object[] OnEndIsUserValid(System.IAsyncResult result) {
            bool retVal = ((webServiceSoap)(this)).EndIsUserValid(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsUserValidCompleted(object state) {
            if ((this.IsUserValidCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IsUserValidCompleted(this, new IsUserValidCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void IsUserValidAsync(string UserName, string Password) {
            this.IsUserValidAsync(UserName, Password, null);
        }

        /// <remarks/>
        public void IsUserValidAsync(string UserName, string Password, object userState) {
            if ((this.onBeginIsUserValidDelegate == null)) {
                this.onBeginIsUserValidDelegate = new BeginOperationDelegate(this.OnBeginIsUserValid);
            }
            if ((this.onEndIsUserValidDelegate == null)) {
                this.onEndIsUserValidDelegate = new EndOperationDelegate(this.OnEndIsUserValid);
            }
            if ((this.onIsUserValidCompletedDelegate == null)) {
                this.onIsUserValidCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsUserValidCompleted);
            }
            base.InvokeAsync(this.onBeginIsUserValidDelegate, new object[] {
                        UserName,
                        Password}, this.onEndIsUserValidDelegate, this.onIsUserValidCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginIsUserValidWithVersionCheck(string UserName, string Password, string ClientVersion, string GeraeteID, string Betriebssystem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsUserValidWithVersionCheck(UserName, Password, ClientVersion, GeraeteID, Betriebssystem, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool webServiceSoap.EndIsUserValidWithVersionCheck(System.IAsyncResult result) {
            return base.Channel.EndIsUserValidWithVersionCheck(result);
        }
        
        private System.IAsyncResult OnBeginIsUserValidWithVersionCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            string ClientVersion = ((string)(inValues[2]));
            string GeraeteID = ((string)(inValues[3]));
            string Betriebssystem = ((string)(inValues[4]));
            return ((webServiceSoap)(this)).BeginIsUserValidWithVersionCheck(UserName, Password, ClientVersion, GeraeteID, Betriebssystem, callback, asyncState);
        }
        
        private object[] OnEndIsUserValidWithVersionCheck(System.IAsyncResult result) {
            bool retVal = ((webServiceSoap)(this)).EndIsUserValidWithVersionCheck(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsUserValidWithVersionCheckCompleted(object state) {
            if ((this.IsUserValidWithVersionCheckCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IsUserValidWithVersionCheckCompleted(this, new IsUserValidWithVersionCheckCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void IsUserValidWithVersionCheckAsync(string UserName, string Password, string ClientVersion, string GeraeteID, string Betriebssystem) {
            this.IsUserValidWithVersionCheckAsync(UserName, Password, ClientVersion, GeraeteID, Betriebssystem, null);
        }

        /// <remarks/>
        public void IsUserValidWithVersionCheckAsync(string UserName, string Password, string ClientVersion, string GeraeteID, string Betriebssystem, object userState) {
            if ((this.onBeginIsUserValidWithVersionCheckDelegate == null)) {
                this.onBeginIsUserValidWithVersionCheckDelegate = new BeginOperationDelegate(this.OnBeginIsUserValidWithVersionCheck);
            }
            if ((this.onEndIsUserValidWithVersionCheckDelegate == null)) {
                this.onEndIsUserValidWithVersionCheckDelegate = new EndOperationDelegate(this.OnEndIsUserValidWithVersionCheck);
            }
            if ((this.onIsUserValidWithVersionCheckCompletedDelegate == null)) {
                this.onIsUserValidWithVersionCheckCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsUserValidWithVersionCheckCompleted);
            }
            base.InvokeAsync(this.onBeginIsUserValidWithVersionCheckDelegate, new object[] {
                        UserName,
                        Password,
                        ClientVersion,
                        GeraeteID,
                        Betriebssystem}, this.onEndIsUserValidWithVersionCheckDelegate, this.onIsUserValidWithVersionCheckCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginGetLizenzNr(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLizenzNr(UserName, Password, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int webServiceSoap.EndGetLizenzNr(System.IAsyncResult result) {
            return base.Channel.EndGetLizenzNr(result);
        }
        
        private System.IAsyncResult OnBeginGetLizenzNr(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            return ((webServiceSoap)(this)).BeginGetLizenzNr(UserName, Password, callback, asyncState);
        }
        
        private object[] OnEndGetLizenzNr(System.IAsyncResult result) {
            int retVal = ((webServiceSoap)(this)).EndGetLizenzNr(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLizenzNrCompleted(object state) {
            if ((this.GetLizenzNrCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLizenzNrCompleted(this, new GetLizenzNrCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetLizenzNrAsync(string UserName, string Password) {
            this.GetLizenzNrAsync(UserName, Password, null);
        }

        /// <remarks/>
        public void GetLizenzNrAsync(string UserName, string Password, object userState) {
            if ((this.onBeginGetLizenzNrDelegate == null)) {
                this.onBeginGetLizenzNrDelegate = new BeginOperationDelegate(this.OnBeginGetLizenzNr);
            }
            if ((this.onEndGetLizenzNrDelegate == null)) {
                this.onEndGetLizenzNrDelegate = new EndOperationDelegate(this.OnEndGetLizenzNr);
            }
            if ((this.onGetLizenzNrCompletedDelegate == null)) {
                this.onGetLizenzNrCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLizenzNrCompleted);
            }
            base.InvokeAsync(this.onBeginGetLizenzNrDelegate, new object[] {
                        UserName,
                        Password}, this.onEndGetLizenzNrDelegate, this.onGetLizenzNrCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginGetLizenzBerechtigung(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLizenzBerechtigung(UserName, Password, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NutzerBerechtigung webServiceSoap.EndGetLizenzBerechtigung(System.IAsyncResult result) {
            return base.Channel.EndGetLizenzBerechtigung(result);
        }
        
        private System.IAsyncResult OnBeginGetLizenzBerechtigung(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            return ((webServiceSoap)(this)).BeginGetLizenzBerechtigung(UserName, Password, callback, asyncState);
        }
        
        private object[] OnEndGetLizenzBerechtigung(System.IAsyncResult result) {
            NutzerBerechtigung retVal = ((webServiceSoap)(this)).EndGetLizenzBerechtigung(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLizenzBerechtigungCompleted(object state) {
            if ((this.GetLizenzBerechtigungCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLizenzBerechtigungCompleted(this, new GetLizenzBerechtigungCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetLizenzBerechtigungAsync(string UserName, string Password) {
            this.GetLizenzBerechtigungAsync(UserName, Password, null);
        }

        /// <remarks/>
        public void GetLizenzBerechtigungAsync(string UserName, string Password, object userState) {
            if ((this.onBeginGetLizenzBerechtigungDelegate == null)) {
                this.onBeginGetLizenzBerechtigungDelegate = new BeginOperationDelegate(this.OnBeginGetLizenzBerechtigung);
            }
            if ((this.onEndGetLizenzBerechtigungDelegate == null)) {
                this.onEndGetLizenzBerechtigungDelegate = new EndOperationDelegate(this.OnEndGetLizenzBerechtigung);
            }
            if ((this.onGetLizenzBerechtigungCompletedDelegate == null)) {
                this.onGetLizenzBerechtigungCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLizenzBerechtigungCompleted);
            }
            base.InvokeAsync(this.onBeginGetLizenzBerechtigungDelegate, new object[] {
                        UserName,
                        Password}, this.onEndGetLizenzBerechtigungDelegate, this.onGetLizenzBerechtigungCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginGetLizenzDatum(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLizenzDatum(UserName, Password, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime webServiceSoap.EndGetLizenzDatum(System.IAsyncResult result) {
            return base.Channel.EndGetLizenzDatum(result);
        }
        
        private System.IAsyncResult OnBeginGetLizenzDatum(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            return ((webServiceSoap)(this)).BeginGetLizenzDatum(UserName, Password, callback, asyncState);
        }
        
        private object[] OnEndGetLizenzDatum(System.IAsyncResult result) {
            System.DateTime retVal = ((webServiceSoap)(this)).EndGetLizenzDatum(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLizenzDatumCompleted(object state) {
            if ((this.GetLizenzDatumCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLizenzDatumCompleted(this, new GetLizenzDatumCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetLizenzDatumAsync(string UserName, string Password) {
            this.GetLizenzDatumAsync(UserName, Password, null);
        }

        /// <remarks/>
        public void GetLizenzDatumAsync(string UserName, string Password, object userState) {
            if ((this.onBeginGetLizenzDatumDelegate == null)) {
                this.onBeginGetLizenzDatumDelegate = new BeginOperationDelegate(this.OnBeginGetLizenzDatum);
            }
            if ((this.onEndGetLizenzDatumDelegate == null)) {
                this.onEndGetLizenzDatumDelegate = new EndOperationDelegate(this.OnEndGetLizenzDatum);
            }
            if ((this.onGetLizenzDatumCompletedDelegate == null)) {
                this.onGetLizenzDatumCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLizenzDatumCompleted);
            }
            base.InvokeAsync(this.onBeginGetLizenzDatumDelegate, new object[] {
                        UserName,
                        Password}, this.onEndGetLizenzDatumDelegate, this.onGetLizenzDatumCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginGetdbWebtransferDatum(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetdbWebtransferDatum(UserName, Password, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime webServiceSoap.EndGetdbWebtransferDatum(System.IAsyncResult result) {
            return base.Channel.EndGetdbWebtransferDatum(result);
        }
        
        private System.IAsyncResult OnBeginGetdbWebtransferDatum(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            return ((webServiceSoap)(this)).BeginGetdbWebtransferDatum(UserName, Password, callback, asyncState);
        }
        
        private object[] OnEndGetdbWebtransferDatum(System.IAsyncResult result) {
            System.DateTime retVal = ((webServiceSoap)(this)).EndGetdbWebtransferDatum(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetdbWebtransferDatumCompleted(object state) {
            if ((this.GetdbWebtransferDatumCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetdbWebtransferDatumCompleted(this, new GetdbWebtransferDatumCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetdbWebtransferDatumAsync(string UserName, string Password) {
            this.GetdbWebtransferDatumAsync(UserName, Password, null);
        }

        /// <remarks/>
        public void GetdbWebtransferDatumAsync(string UserName, string Password, object userState) {
            if ((this.onBeginGetdbWebtransferDatumDelegate == null)) {
                this.onBeginGetdbWebtransferDatumDelegate = new BeginOperationDelegate(this.OnBeginGetdbWebtransferDatum);
            }
            if ((this.onEndGetdbWebtransferDatumDelegate == null)) {
                this.onEndGetdbWebtransferDatumDelegate = new EndOperationDelegate(this.OnEndGetdbWebtransferDatum);
            }
            if ((this.onGetdbWebtransferDatumCompletedDelegate == null)) {
                this.onGetdbWebtransferDatumCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetdbWebtransferDatumCompleted);
            }
            base.InvokeAsync(this.onBeginGetdbWebtransferDatumDelegate, new object[] {
                        UserName,
                        Password}, this.onEndGetdbWebtransferDatumDelegate, this.onGetdbWebtransferDatumCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginGetdbWaageDatum(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetdbWaageDatum(UserName, Password, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime webServiceSoap.EndGetdbWaageDatum(System.IAsyncResult result) {
            return base.Channel.EndGetdbWaageDatum(result);
        }
        
        private System.IAsyncResult OnBeginGetdbWaageDatum(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            return ((webServiceSoap)(this)).BeginGetdbWaageDatum(UserName, Password, callback, asyncState);
        }
        
        private object[] OnEndGetdbWaageDatum(System.IAsyncResult result) {
            System.DateTime retVal = ((webServiceSoap)(this)).EndGetdbWaageDatum(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetdbWaageDatumCompleted(object state) {
            if ((this.GetdbWaageDatumCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetdbWaageDatumCompleted(this, new GetdbWaageDatumCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetdbWaageDatumAsync(string UserName, string Password) {
            this.GetdbWaageDatumAsync(UserName, Password, null);
        }

        /// <remarks/>
        public void GetdbWaageDatumAsync(string UserName, string Password, object userState) {
            if ((this.onBeginGetdbWaageDatumDelegate == null)) {
                this.onBeginGetdbWaageDatumDelegate = new BeginOperationDelegate(this.OnBeginGetdbWaageDatum);
            }
            if ((this.onEndGetdbWaageDatumDelegate == null)) {
                this.onEndGetdbWaageDatumDelegate = new EndOperationDelegate(this.OnEndGetdbWaageDatum);
            }
            if ((this.onGetdbWaageDatumCompletedDelegate == null)) {
                this.onGetdbWaageDatumCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetdbWaageDatumCompleted);
            }
            base.InvokeAsync(this.onBeginGetdbWaageDatumDelegate, new object[] {
                        UserName,
                        Password}, this.onEndGetdbWaageDatumDelegate, this.onGetdbWaageDatumCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginGetKBEberDatum(string UserName, string Password, string Typ, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetKBEberDatum(UserName, Password, Typ, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime webServiceSoap.EndGetKBEberDatum(System.IAsyncResult result) {
            return base.Channel.EndGetKBEberDatum(result);
        }
        
        private System.IAsyncResult OnBeginGetKBEberDatum(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            string Typ = ((string)(inValues[2]));
            return ((webServiceSoap)(this)).BeginGetKBEberDatum(UserName, Password, Typ, callback, asyncState);
        }
        
        private object[] OnEndGetKBEberDatum(System.IAsyncResult result) {
            System.DateTime retVal = ((webServiceSoap)(this)).EndGetKBEberDatum(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetKBEberDatumCompleted(object state) {
            if ((this.GetKBEberDatumCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetKBEberDatumCompleted(this, new GetKBEberDatumCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetKBEberDatumAsync(string UserName, string Password, string Typ) {
            this.GetKBEberDatumAsync(UserName, Password, Typ, null);
        }

        /// <remarks/>
        public void GetKBEberDatumAsync(string UserName, string Password, string Typ, object userState) {
            if ((this.onBeginGetKBEberDatumDelegate == null)) {
                this.onBeginGetKBEberDatumDelegate = new BeginOperationDelegate(this.OnBeginGetKBEberDatum);
            }
            if ((this.onEndGetKBEberDatumDelegate == null)) {
                this.onEndGetKBEberDatumDelegate = new EndOperationDelegate(this.OnEndGetKBEberDatum);
            }
            if ((this.onGetKBEberDatumCompletedDelegate == null)) {
                this.onGetKBEberDatumCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetKBEberDatumCompleted);
            }
            base.InvokeAsync(this.onBeginGetKBEberDatumDelegate, new object[] {
                        UserName,
                        Password,
                        Typ}, this.onEndGetKBEberDatumDelegate, this.onGetKBEberDatumCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginGetdbPlanerUpdateVersion(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetdbPlanerUpdateVersion(UserName, Password, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string webServiceSoap.EndGetdbPlanerUpdateVersion(System.IAsyncResult result) {
            return base.Channel.EndGetdbPlanerUpdateVersion(result);
        }
        
        private System.IAsyncResult OnBeginGetdbPlanerUpdateVersion(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            return ((webServiceSoap)(this)).BeginGetdbPlanerUpdateVersion(UserName, Password, callback, asyncState);
        }
        
        private object[] OnEndGetdbPlanerUpdateVersion(System.IAsyncResult result) {
            string retVal = ((webServiceSoap)(this)).EndGetdbPlanerUpdateVersion(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetdbPlanerUpdateVersionCompleted(object state) {
            if ((this.GetdbPlanerUpdateVersionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetdbPlanerUpdateVersionCompleted(this, new GetdbPlanerUpdateVersionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetdbPlanerUpdateVersionAsync(string UserName, string Password) {
            this.GetdbPlanerUpdateVersionAsync(UserName, Password, null);
        }

        /// <remarks/>
        public void GetdbPlanerUpdateVersionAsync(string UserName, string Password, object userState) {
            if ((this.onBeginGetdbPlanerUpdateVersionDelegate == null)) {
                this.onBeginGetdbPlanerUpdateVersionDelegate = new BeginOperationDelegate(this.OnBeginGetdbPlanerUpdateVersion);
            }
            if ((this.onEndGetdbPlanerUpdateVersionDelegate == null)) {
                this.onEndGetdbPlanerUpdateVersionDelegate = new EndOperationDelegate(this.OnEndGetdbPlanerUpdateVersion);
            }
            if ((this.onGetdbPlanerUpdateVersionCompletedDelegate == null)) {
                this.onGetdbPlanerUpdateVersionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetdbPlanerUpdateVersionCompleted);
            }
            base.InvokeAsync(this.onBeginGetdbPlanerUpdateVersionDelegate, new object[] {
                        UserName,
                        Password}, this.onEndGetdbPlanerUpdateVersionDelegate, this.onGetdbPlanerUpdateVersionCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginGetdbPlusDatum(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetdbPlusDatum(UserName, Password, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime webServiceSoap.EndGetdbPlusDatum(System.IAsyncResult result) {
            return base.Channel.EndGetdbPlusDatum(result);
        }
        
        private System.IAsyncResult OnBeginGetdbPlusDatum(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            return ((webServiceSoap)(this)).BeginGetdbPlusDatum(UserName, Password, callback, asyncState);
        }
        
        private object[] OnEndGetdbPlusDatum(System.IAsyncResult result) {
            System.DateTime retVal = ((webServiceSoap)(this)).EndGetdbPlusDatum(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetdbPlusDatumCompleted(object state) {
            if ((this.GetdbPlusDatumCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetdbPlusDatumCompleted(this, new GetdbPlusDatumCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetdbPlusDatumAsync(string UserName, string Password) {
            this.GetdbPlusDatumAsync(UserName, Password, null);
        }

        /// <remarks/>
        public void GetdbPlusDatumAsync(string UserName, string Password, object userState) {
            if ((this.onBeginGetdbPlusDatumDelegate == null)) {
                this.onBeginGetdbPlusDatumDelegate = new BeginOperationDelegate(this.OnBeginGetdbPlusDatum);
            }
            if ((this.onEndGetdbPlusDatumDelegate == null)) {
                this.onEndGetdbPlusDatumDelegate = new EndOperationDelegate(this.OnEndGetdbPlusDatum);
            }
            if ((this.onGetdbPlusDatumCompletedDelegate == null)) {
                this.onGetdbPlusDatumCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetdbPlusDatumCompleted);
            }
            base.InvokeAsync(this.onBeginGetdbPlusDatumDelegate, new object[] {
                        UserName,
                        Password}, this.onEndGetdbPlusDatumDelegate, this.onGetdbPlusDatumCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginGetFileList(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFileList(UserName, Password, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string[] webServiceSoap.EndGetFileList(System.IAsyncResult result) {
            return base.Channel.EndGetFileList(result);
        }
        
        private System.IAsyncResult OnBeginGetFileList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            return ((webServiceSoap)(this)).BeginGetFileList(UserName, Password, callback, asyncState);
        }
        
        private object[] OnEndGetFileList(System.IAsyncResult result) {
            string[] retVal = ((webServiceSoap)(this)).EndGetFileList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFileListCompleted(object state) {
            if ((this.GetFileListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetFileListCompleted(this, new GetFileListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetFileListAsync(string UserName, string Password) {
            this.GetFileListAsync(UserName, Password, null);
        }

        /// <remarks/>
        public void GetFileListAsync(string UserName, string Password, object userState) {
            if ((this.onBeginGetFileListDelegate == null)) {
                this.onBeginGetFileListDelegate = new BeginOperationDelegate(this.OnBeginGetFileList);
            }
            if ((this.onEndGetFileListDelegate == null)) {
                this.onEndGetFileListDelegate = new EndOperationDelegate(this.OnEndGetFileList);
            }
            if ((this.onGetFileListCompletedDelegate == null)) {
                this.onGetFileListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFileListCompleted);
            }
            base.InvokeAsync(this.onBeginGetFileListDelegate, new object[] {
                        UserName,
                        Password}, this.onEndGetFileListDelegate, this.onGetFileListCompletedDelegate, userState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginDeleteFile(string UserName, string Password, string Filename, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteFile(UserName, Password, Filename, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void webServiceSoap.EndDeleteFile(System.IAsyncResult result) {
            base.Channel.EndDeleteFile(result);
        }
        
        private System.IAsyncResult OnBeginDeleteFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            string Filename = ((string)(inValues[2]));
            return ((webServiceSoap)(this)).BeginDeleteFile(UserName, Password, Filename, callback, asyncState);
        }
        
        private object[] OnEndDeleteFile(System.IAsyncResult result) {
            ((webServiceSoap)(this)).EndDeleteFile(result);
            return null;
        }
        
        private void OnDeleteFileCompleted(object state) {
            if ((this.DeleteFileCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DeleteFileAsync(string UserName, string Password, string Filename) {
            this.DeleteFileAsync(UserName, Password, Filename, null);
        }

        /// <remarks/>
        public void DeleteFileAsync(string UserName, string Password, string Filename, object userState) {
            if ((this.onBeginDeleteFileDelegate == null)) {
                this.onBeginDeleteFileDelegate = new BeginOperationDelegate(this.OnBeginDeleteFile);
            }
            if ((this.onEndDeleteFileDelegate == null)) {
                this.onEndDeleteFileDelegate = new EndOperationDelegate(this.OnEndDeleteFile);
            }
            if ((this.onDeleteFileCompletedDelegate == null)) {
                this.onDeleteFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteFileCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteFileDelegate, new object[] {
                        UserName,
                        Password,
                        Filename}, this.onEndDeleteFileDelegate, this.onDeleteFileCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginDatabaseExists(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDatabaseExists(UserName, Password, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool webServiceSoap.EndDatabaseExists(System.IAsyncResult result) {
            return base.Channel.EndDatabaseExists(result);
        }
        
        private System.IAsyncResult OnBeginDatabaseExists(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            return ((webServiceSoap)(this)).BeginDatabaseExists(UserName, Password, callback, asyncState);
        }
        
        private object[] OnEndDatabaseExists(System.IAsyncResult result) {
            bool retVal = ((webServiceSoap)(this)).EndDatabaseExists(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDatabaseExistsCompleted(object state) {
            if ((this.DatabaseExistsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DatabaseExistsCompleted(this, new DatabaseExistsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DatabaseExistsAsync(string UserName, string Password) {
            this.DatabaseExistsAsync(UserName, Password, null);
        }

        /// <remarks/>
        public void DatabaseExistsAsync(string UserName, string Password, object userState) {
            if ((this.onBeginDatabaseExistsDelegate == null)) {
                this.onBeginDatabaseExistsDelegate = new BeginOperationDelegate(this.OnBeginDatabaseExists);
            }
            if ((this.onEndDatabaseExistsDelegate == null)) {
                this.onEndDatabaseExistsDelegate = new EndOperationDelegate(this.OnEndDatabaseExists);
            }
            if ((this.onDatabaseExistsCompletedDelegate == null)) {
                this.onDatabaseExistsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDatabaseExistsCompleted);
            }
            base.InvokeAsync(this.onBeginDatabaseExistsDelegate, new object[] {
                        UserName,
                        Password}, this.onEndDatabaseExistsDelegate, this.onDatabaseExistsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BeginDeleteDatabase(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteDatabase(UserName, Password, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void webServiceSoap.EndDeleteDatabase(System.IAsyncResult result) {
            base.Channel.EndDeleteDatabase(result);
        }
        
        private System.IAsyncResult OnBeginDeleteDatabase(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            return ((webServiceSoap)(this)).BeginDeleteDatabase(UserName, Password, callback, asyncState);
        }
        
        private object[] OnEndDeleteDatabase(System.IAsyncResult result) {
            ((webServiceSoap)(this)).EndDeleteDatabase(result);
            return null;
        }
        
        private void OnDeleteDatabaseCompleted(object state) {
            if ((this.DeleteDatabaseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteDatabaseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DeleteDatabaseAsync(string UserName, string Password) {
            this.DeleteDatabaseAsync(UserName, Password, null);
        }

        /// <remarks/>
        public void DeleteDatabaseAsync(string UserName, string Password, object userState) {
            if ((this.onBeginDeleteDatabaseDelegate == null)) {
                this.onBeginDeleteDatabaseDelegate = new BeginOperationDelegate(this.OnBeginDeleteDatabase);
            }
            if ((this.onEndDeleteDatabaseDelegate == null)) {
                this.onEndDeleteDatabaseDelegate = new EndOperationDelegate(this.OnEndDeleteDatabase);
            }
            if ((this.onDeleteDatabaseCompletedDelegate == null)) {
                this.onDeleteDatabaseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteDatabaseCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteDatabaseDelegate, new object[] {
                        UserName,
                        Password}, this.onEndDeleteDatabaseDelegate, this.onDeleteDatabaseCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BegingetFileMD5Checksum(string UserName, string Password, string fileName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetFileMD5Checksum(UserName, Password, fileName, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string webServiceSoap.EndgetFileMD5Checksum(System.IAsyncResult result) {
            return base.Channel.EndgetFileMD5Checksum(result);
        }
        
        private System.IAsyncResult OnBegingetFileMD5Checksum(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            string fileName = ((string)(inValues[2]));
            return ((webServiceSoap)(this)).BegingetFileMD5Checksum(UserName, Password, fileName, callback, asyncState);
        }
        
        private object[] OnEndgetFileMD5Checksum(System.IAsyncResult result) {
            string retVal = ((webServiceSoap)(this)).EndgetFileMD5Checksum(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetFileMD5ChecksumCompleted(object state) {
            if ((this.getFileMD5ChecksumCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getFileMD5ChecksumCompleted(this, new getFileMD5ChecksumCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void getFileMD5ChecksumAsync(string UserName, string Password, string fileName) {
            this.getFileMD5ChecksumAsync(UserName, Password, fileName, null);
        }

        /// <remarks/>
        public void getFileMD5ChecksumAsync(string UserName, string Password, string fileName, object userState) {
            if ((this.onBegingetFileMD5ChecksumDelegate == null)) {
                this.onBegingetFileMD5ChecksumDelegate = new BeginOperationDelegate(this.OnBegingetFileMD5Checksum);
            }
            if ((this.onEndgetFileMD5ChecksumDelegate == null)) {
                this.onEndgetFileMD5ChecksumDelegate = new EndOperationDelegate(this.OnEndgetFileMD5Checksum);
            }
            if ((this.ongetFileMD5ChecksumCompletedDelegate == null)) {
                this.ongetFileMD5ChecksumCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetFileMD5ChecksumCompleted);
            }
            base.InvokeAsync(this.onBegingetFileMD5ChecksumDelegate, new object[] {
                        UserName,
                        Password,
                        fileName}, this.onEndgetFileMD5ChecksumDelegate, this.ongetFileMD5ChecksumCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult webServiceSoap.BegingetDBMD5Checksum(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDBMD5Checksum(UserName, Password, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string webServiceSoap.EndgetDBMD5Checksum(System.IAsyncResult result) {
            return base.Channel.EndgetDBMD5Checksum(result);
        }
        
        private System.IAsyncResult OnBegingetDBMD5Checksum(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UserName = ((string)(inValues[0]));
            string Password = ((string)(inValues[1]));
            return ((webServiceSoap)(this)).BegingetDBMD5Checksum(UserName, Password, callback, asyncState);
        }
        
        private object[] OnEndgetDBMD5Checksum(System.IAsyncResult result) {
            string retVal = ((webServiceSoap)(this)).EndgetDBMD5Checksum(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetDBMD5ChecksumCompleted(object state) {
            if ((this.getDBMD5ChecksumCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getDBMD5ChecksumCompleted(this, new getDBMD5ChecksumCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void getDBMD5ChecksumAsync(string UserName, string Password) {
            this.getDBMD5ChecksumAsync(UserName, Password, null);
        }
        
        /// <remarks/>
        public void getDBMD5ChecksumAsync(string UserName, string Password, object userState) {
            if ((this.onBegingetDBMD5ChecksumDelegate == null)) {
                this.onBegingetDBMD5ChecksumDelegate = new BeginOperationDelegate(this.OnBegingetDBMD5Checksum);
            }
            if ((this.onEndgetDBMD5ChecksumDelegate == null)) {
                this.onEndgetDBMD5ChecksumDelegate = new EndOperationDelegate(this.OnEndgetDBMD5Checksum);
            }
            if ((this.ongetDBMD5ChecksumCompletedDelegate == null)) {
                this.ongetDBMD5ChecksumCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDBMD5ChecksumCompleted);
            }
            base.InvokeAsync(this.onBegingetDBMD5ChecksumDelegate, new object[] {
                        UserName,
                        Password}, this.onEndgetDBMD5ChecksumDelegate, this.ongetDBMD5ChecksumCompletedDelegate, userState);
        }

        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }

        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void OpenAsync() {
            this.OpenAsync(null);
        }

        /// <remarks/>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }

        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CloseAsync() {
            this.CloseAsync(null);
        }

        /// <remarks/>
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }

        protected override webServiceSoap CreateChannel() {
            return new webServiceSoapClientChannel(this);
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.webServiceSoap)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.webServiceSoap)) {
                return new System.ServiceModel.EndpointAddress("https://service.example/app/OhneAuth/webService.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return webServiceSoapClient.GetBindingForEndpoint(EndpointConfiguration.webServiceSoap);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return webServiceSoapClient.GetEndpointAddress(EndpointConfiguration.webServiceSoap);
        }

        private class webServiceSoapClientChannel : ChannelBase<webServiceSoap>, webServiceSoap {
            public webServiceSoapClientChannel(System.ServiceModel.ClientBase<webServiceSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginIsUserValid(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = UserName;
                _args[1] = Password;
                System.IAsyncResult _result = base.BeginInvoke("IsUserValid", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndIsUserValid(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("IsUserValid", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginIsUserValidWithVersionCheck(string UserName, string Password, string ClientVersion, string GeraeteID, string Betriebssystem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = UserName;
                _args[1] = Password;
                _args[2] = ClientVersion;
                _args[3] = GeraeteID;
                _args[4] = Betriebssystem;
                System.IAsyncResult _result = base.BeginInvoke("IsUserValidWithVersionCheck", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndIsUserValidWithVersionCheck(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("IsUserValidWithVersionCheck", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetLizenzNr(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = UserName;
                _args[1] = Password;
                System.IAsyncResult _result = base.BeginInvoke("GetLizenzNr", _args, callback, asyncState);
                return _result;
            }
            
            public int EndGetLizenzNr(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("GetLizenzNr", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetLizenzBerechtigung(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = UserName;
                _args[1] = Password;
                System.IAsyncResult _result = base.BeginInvoke("GetLizenzBerechtigung", _args, callback, asyncState);
                return _result;
            }
            
            public NutzerBerechtigung EndGetLizenzBerechtigung(System.IAsyncResult result) {
                object[] _args = new object[0];
                NutzerBerechtigung _result = ((NutzerBerechtigung)(base.EndInvoke("GetLizenzBerechtigung", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetLizenzDatum(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = UserName;
                _args[1] = Password;
                System.IAsyncResult _result = base.BeginInvoke("GetLizenzDatum", _args, callback, asyncState);
                return _result;
            }
            
            public System.DateTime EndGetLizenzDatum(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.DateTime _result = ((System.DateTime)(base.EndInvoke("GetLizenzDatum", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetdbWebtransferDatum(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = UserName;
                _args[1] = Password;
                System.IAsyncResult _result = base.BeginInvoke("GetdbWebtransferDatum", _args, callback, asyncState);
                return _result;
            }
            
            public System.DateTime EndGetdbWebtransferDatum(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.DateTime _result = ((System.DateTime)(base.EndInvoke("GetdbWebtransferDatum", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetdbWaageDatum(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = UserName;
                _args[1] = Password;
                System.IAsyncResult _result = base.BeginInvoke("GetdbWaageDatum", _args, callback, asyncState);
                return _result;
            }
            
            public System.DateTime EndGetdbWaageDatum(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.DateTime _result = ((System.DateTime)(base.EndInvoke("GetdbWaageDatum", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetKBEberDatum(string UserName, string Password, string Typ, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = UserName;
                _args[1] = Password;
                _args[2] = Typ;
                System.IAsyncResult _result = base.BeginInvoke("GetKBEberDatum", _args, callback, asyncState);
                return _result;
            }
            
            public System.DateTime EndGetKBEberDatum(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.DateTime _result = ((System.DateTime)(base.EndInvoke("GetKBEberDatum", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetdbPlanerUpdateVersion(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = UserName;
                _args[1] = Password;
                System.IAsyncResult _result = base.BeginInvoke("GetdbPlanerUpdateVersion", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetdbPlanerUpdateVersion(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetdbPlanerUpdateVersion", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetdbPlusDatum(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = UserName;
                _args[1] = Password;
                System.IAsyncResult _result = base.BeginInvoke("GetdbPlusDatum", _args, callback, asyncState);
                return _result;
            }
            
            public System.DateTime EndGetdbPlusDatum(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.DateTime _result = ((System.DateTime)(base.EndInvoke("GetdbPlusDatum", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetFileList(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = UserName;
                _args[1] = Password;
                System.IAsyncResult _result = base.BeginInvoke("GetFileList", _args, callback, asyncState);
                return _result;
            }
            
            public string[] EndGetFileList(System.IAsyncResult result) {
                object[] _args = new object[0];
                string[] _result = ((string[])(base.EndInvoke("GetFileList", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteFile(string UserName, string Password, string Filename, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = UserName;
                _args[1] = Password;
                _args[2] = Filename;
                System.IAsyncResult _result = base.BeginInvoke("DeleteFile", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteFile", _args, result);
            }
            
            public System.IAsyncResult BeginDatabaseExists(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = UserName;
                _args[1] = Password;
                System.IAsyncResult _result = base.BeginInvoke("DatabaseExists", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndDatabaseExists(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("DatabaseExists", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteDatabase(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = UserName;
                _args[1] = Password;
                System.IAsyncResult _result = base.BeginInvoke("DeleteDatabase", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteDatabase(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteDatabase", _args, result);
            }
            
            public System.IAsyncResult BegingetFileMD5Checksum(string UserName, string Password, string fileName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = UserName;
                _args[1] = Password;
                _args[2] = fileName;
                System.IAsyncResult _result = base.BeginInvoke("getFileMD5Checksum", _args, callback, asyncState);
                return _result;
            }
            
            public string EndgetFileMD5Checksum(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("getFileMD5Checksum", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BegingetDBMD5Checksum(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = UserName;
                _args[1] = Password;
                System.IAsyncResult _result = base.BeginInvoke("getDBMD5Checksum", _args, callback, asyncState);
                return _result;
            }
            
            public string EndgetDBMD5Checksum(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("getDBMD5Checksum", _args, result)));
                return _result;
            }
        }
        
        public enum EndpointConfiguration {
            
            webServiceSoap,
        }
    }
}
