/*
 * Wraps the authentication SOAP endpoint as a client proxy. Each remote operation has a blocking
 * method and a Begin/End pair. All three forms pass the operation name and the arguments, packed
 * in order, to the base class's Invoke, BeginInvoke or EndInvoke. The endpoint comes from
 * application settings when present and from a built-in default otherwise, and callers such as
 * EcommStub may overwrite Url and Timeout afterwards. Server faults surface as SoapException from
 * Invoke or EndInvoke.
 */
namespace Zenvirel.Platform.EcommStub.Authentication {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    /// <summary>
    /// DebuggerStepThrough keeps the debugger from stepping into these wrappers, and the binding
    /// attribute names the SOAP binding and namespace that the RPC methods below are declared
    /// under.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AuthenticateServiceSoapBinding", Namespace="http://soap.stub.zenvirel.example")]
    public class AuthSOAPService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Reads the endpoint from the appSettings key. Only a missing key (null) falls back to the
        /// default, so an empty value in config is kept as an empty Url.
        /// </summary>
        public AuthSOAPService() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Zenvirel.EcommStub.Authentication.AuthSOAPService"];
            if ((urlSetting != null)) {
                this.Url = (urlSetting + "");
            }
            else {
                this.Url = "http://dev2dev.zenvirel.example/jboss-net/services/AuthenticateService";
            }
        }
        
        /// <summary>
        /// The empty action string sends an empty SOAPAction header. Request and response elements
        /// use the stub namespace, and the return value is read from the element named in the
        /// return attribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("CreateUserAndAccountReturn")]
        public bool CreateUserAndAccount(string userName, string password, string retailerCode, bool createAccount) {
            // Arguments are passed by position, so their order must match the remote signature.
            // results[0] holds the single return value, and a non-boolean value there makes the
            // cast throw InvalidCastException.
            object[] results = this.Invoke("CreateUserAndAccount", new object[] {
                        userName,
                        password,
                        retailerCode,
                        createAccount});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the same call without blocking. The callback runs when the response arrives, and
        /// asyncState is handed back through the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginCreateUserAndAccount(string userName, string password, string retailerCode, bool createAccount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateUserAndAccount", new object[] {
                        userName,
                        password,
                        retailerCode,
                        createAccount}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from the matching Begin call. It blocks until the call
        /// completes and rethrows any fault raised during it.
        /// </summary>
        public bool EndCreateUserAndAccount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("CreateUserReturn")]
        public bool CreateUser(string userName, string password, string retailerCode) {
            // EcommStub.CreateUser treats a false result as failure and throws, so the boolean is
            // the only success signal this call gives.
            object[] results = this.Invoke("CreateUser", new object[] {
                        userName,
                        password,
                        retailerCode});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateUser(string userName, string password, string retailerCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateUser", new object[] {
                        userName,
                        password,
                        retailerCode}, callback, asyncState);
        }
        
        public bool EndCreateUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("VerifyTokenReturn")]
        public string VerifyToken(string authenticationToken) {
            // Sends the token as the only argument and returns the service's string reply
            // unchanged.
            object[] results = this.Invoke("VerifyToken", new object[] {
                        authenticationToken});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginVerifyToken(string authenticationToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VerifyToken", new object[] {
                        authenticationToken}, callback, asyncState);
        }
        
        public string EndVerifyToken(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("CreateThirdPartyTokenReturn")]
        public string CreateThirdPartyToken(string retailerId, string userName, string password) {
            // EcommStub.GetAuthenticationToken uses this for every retailer id other than "RT".
            // The retailer id comes first here, whereas in the account-creation calls it comes
            // last.
            object[] results = this.Invoke("CreateThirdPartyToken", new object[] {
                        retailerId,
                        userName,
                        password});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateThirdPartyToken(string retailerId, string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateThirdPartyToken", new object[] {
                        retailerId,
                        userName,
                        password}, callback, asyncState);
        }
        
        public string EndCreateThirdPartyToken(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("AuthenticateUserReturn")]
        public string AuthenticateUser(string userName, string password) {
            // EcommStub.GetAuthenticationToken uses this only when the retailer id is "RT", and
            // returns its string reply to the caller as the token.
            object[] results = this.Invoke("AuthenticateUser", new object[] {
                        userName,
                        password});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAuthenticateUser(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AuthenticateUser", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public string EndAuthenticateUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
