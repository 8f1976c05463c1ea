/*
 * Client proxy for the subscription SOAP endpoint, covering account state changes, trial end,
 * purchases and subscription offers. Each operation has a blocking method and a Begin/End pair
 * that pass the operation name and positional arguments to the base class's Invoke, BeginInvoke
 * and EndInvoke. Every reply is returned as a string taken from results[0]. The constructor picks
 * the endpoint once from application settings or a default, and EcommStub may overwrite Url and
 * Timeout before calling TrackPurchase, AlbumPurchase or AddSubscriptionOffer. Faults surface as
 * SoapException.
 */
namespace Zenvirel.Platform.EcommStub.Subscription {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger pass over these wrappers when stepping, and
    /// DesignerCategory "code" keeps design tools from opening the class in a designer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SubscriptionServiceSoapBinding", Namespace="http://soap.stub.zenvirel.example")]
    public class SubscriptionSOAPService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Only a missing appSettings key selects the default endpoint. Any value found, even an
        /// empty one, becomes Url unchanged.
        /// </summary>
        public SubscriptionSOAPService() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Zenvirel.EcommStub.Subscription.SubscriptionSOAPService"];
            if ((urlSetting != null)) {
                this.Url = (urlSetting + "");
            }
            else {
                this.Url = "http://dev2dev.zenvirel.example/jboss-net/services/SubscriptionService";
            }
        }
        
        /// <summary>
        /// Every operation here follows the same attribute pattern: an empty SOAPAction, request
        /// and response in the stub namespace, and the reply read from the element named by the
        /// return attribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("CloseAccountReturn")]
        public string CloseAccount(string userName) {
            // The username is the whole request. results[0] is cast to string, so a reply of
            // another type throws InvalidCastException.
            object[] results = this.Invoke("CloseAccount", new object[] {
                        userName});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form. The callback fires on completion, and asyncState travels in the
        /// returned IAsyncResult for the End call.
        /// </summary>
        public System.IAsyncResult BeginCloseAccount(string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CloseAccount", new object[] {
                        userName}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass exactly the IAsyncResult from BeginCloseAccount. This blocks until the reply
        /// arrives and rethrows any fault from the call.
        /// </summary>
        public string EndCloseAccount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("SuspendAccountReturn")]
        public string SuspendAccount(string userName) {
            // Same shape as CloseAccount: one username in, one string out.
            object[] results = this.Invoke("SuspendAccount", new object[] {
                        userName});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The Begin/End pairs of the remaining operations follow the same rules as
        /// BeginCloseAccount and EndCloseAccount.
        /// </summary>
        public System.IAsyncResult BeginSuspendAccount(string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SuspendAccount", new object[] {
                        userName}, callback, asyncState);
        }
        
        public string EndSuspendAccount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("ResumeAccountReturn")]
        public string ResumeAccount(string userName) {
            // Also takes only the username, and returns the service's reply string without
            // interpreting it.
            object[] results = this.Invoke("ResumeAccount", new object[] {
                        userName});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginResumeAccount(string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResumeAccount", new object[] {
                        userName}, callback, asyncState);
        }
        
        public string EndResumeAccount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("TrialEndSubscriptionReturn")]
        public string TrialEndSubscription(string userName, string trialEndDate) {
            // The trial end date is sent as a plain string, so its format is whatever the service
            // expects, and nothing here checks it.
            object[] results = this.Invoke("TrialEndSubscription", new object[] {
                        userName,
                        trialEndDate});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginTrialEndSubscription(string userName, string trialEndDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TrialEndSubscription", new object[] {
                        userName,
                        trialEndDate}, callback, asyncState);
        }
        
        public string EndTrialEndSubscription(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("AlbumPurchaseReturn")]
        public string AlbumPurchase(string userName, string purchasedComps) {
            // EcommStub.BuyAlbums sends every album id in one call, joined with '|', as
            // purchasedComps, and discards the string reply.
            object[] results = this.Invoke("AlbumPurchase", new object[] {
                        userName,
                        purchasedComps});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of AlbumPurchase, sending the same purchasedComps string.
        /// </summary>
        public System.IAsyncResult BeginAlbumPurchase(string userName, string purchasedComps, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AlbumPurchase", new object[] {
                        userName,
                        purchasedComps}, callback, asyncState);
        }
        
        public string EndAlbumPurchase(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("TrackPurchaseReturn")]
        public string TrackPurchase(string userName, string purchasedComps) {
            // EcommStub.BuyTracks calls this once per batch of up to 100 '|'-joined track ids, so
            // one purchase may span several requests. A fault on a later batch leaves the earlier
            // batches already sent.
            object[] results = this.Invoke("TrackPurchase", new object[] {
                        userName,
                        purchasedComps});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginTrackPurchase(string userName, string purchasedComps, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TrackPurchase", new object[] {
                        userName,
                        purchasedComps}, callback, asyncState);
        }
        
        public string EndTrackPurchase(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("ChangeSubscriptionReturn")]
        public string ChangeSubscription(string userName, string orderId, string changedSubscription) {
            // The argument order is userName, orderId, changedSubscription. Swapping two of these
            // strings would still compile but would send the wrong values.
            object[] results = this.Invoke("ChangeSubscription", new object[] {
                        userName,
                        orderId,
                        changedSubscription});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginChangeSubscription(string userName, string orderId, string changedSubscription, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangeSubscription", new object[] {
                        userName,
                        orderId,
                        changedSubscription}, callback, asyncState);
        }
        
        public string EndChangeSubscription(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("CancelSubscriptionReturn")]
        public string CancelSubscription(string userName, string orderId) {
            // Sends the username, then the orderId. Both are strings, so their order must match
            // the remote signature.
            object[] results = this.Invoke("CancelSubscription", new object[] {
                        userName,
                        orderId});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginCancelSubscription(string userName, string orderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelSubscription", new object[] {
                        userName,
                        orderId}, callback, asyncState);
        }
        
        public string EndCancelSubscription(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.stub.zenvirel.example", ResponseNamespace="http://soap.stub.zenvirel.example")]
        [return: System.Xml.Serialization.SoapElementAttribute("AddSubscriptionOfferReturn")]
        public string AddSubscriptionOffer(string userName, string offerSku, string purchaseDate, string cycleBeginDay) {
            // EcommStub.AddSubscriptionOffer fills purchaseDate with the local date as MM-dd-yyyy
            // and cycleBeginDay with "1". All four values travel as strings.
            object[] results = this.Invoke("AddSubscriptionOffer", new object[] {
                        userName,
                        offerSku,
                        purchaseDate,
                        cycleBeginDay});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAddSubscriptionOffer(string userName, string offerSku, string purchaseDate, string cycleBeginDay, System.AsyncCallback callback, object asyncState) {
            // The four arguments go in the same order as in the blocking AddSubscriptionOffer.
            return this.BeginInvoke("AddSubscriptionOffer", new object[] {
                        userName,
                        offerSku,
                        purchaseDate,
                        cycleBeginDay}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginAddSubscriptionOffer and returns results[0] as a string, as the blocking
        /// form does.
        /// </summary>
        public string EndAddSubscriptionOffer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
