/*
 * Wraps a remote SOAP service as a .NET client. Each public operation turns its arguments into a
 * document/literal request, posts it over HTTP to the instance's Url, and returns the deserialized
 * reply. Every operation comes in three forms that share one wire contract: a blocking method that
 * calls Invoke, and a Begin/End pair that calls BeginInvoke and EndInvoke. The Begin form names
 * the blocking method by string, so that method's attributes drive serialization for all three
 * forms. Login and LoginEx take no sessionId and return a SessionInfo, while every other
 * operation, Logout included, takes a sessionId as its first argument.
 */
namespace Zenvirel.WebServices.Fulfillment
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;

    /// <summary>
    /// All transport comes from SoapHttpClientProtocol, so Url, Timeout, Credentials and proxy
    /// settings are configured on an instance before calling. The binding attribute names the
    /// namespace that the operations below belong to. DebuggerStepThrough makes the debugger step
    /// over these members instead of into them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FulfillmentServiceHttpBinding", Namespace="http://ws.fulfillment.example")]
    public class FulfillmentService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The endpoint is chosen once, when the instance is built. A later edit to the
        /// configuration file does not move an existing instance, although a caller can still
        /// assign Url directly.
        /// </summary>
        public FulfillmentService() {
			// The application setting is looked up under the full type name as its key. A missing
			// key yields null, which selects the built-in address below.
			string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Zenvirel.WebServices.Fulfillment.FulfillmentService"];
            if ((urlSetting != null)) {
                this.Url = urlSetting + "";
            }
            else {
                // Reached only when appSettings has no entry under that key.
                this.Url = "http://services-fulfillment.example/services/FulfillmentService";
            }
        }
        
        /// <summary>
        /// Wrapped style puts all arguments inside one request element named after the operation.
        /// IsNullable=true sends a null string or array as an element marked nil instead of leaving
        /// it out. The returned array is read from an element named out, whose children are named
        /// item.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public MediaDeviceInfo[] ListMediaDevices([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, bool includeMetadata, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Invoke finds this method by name to read its attributes and serializes the four
            // values in order. It blocks until the reply arrives or Timeout elapses (100 seconds
            // unless changed). It throws SoapException when the server returns a fault and
            // WebException when the HTTP exchange fails.
            object[] results = this.Invoke("ListMediaDevices", new object[] {
                        sessionId,
                        messageId,
                        includeMetadata,
                        extraParameters});
            // The return value is at index 0 of the results. A nil out element produces null, not
            // an empty array, so check for null before iterating.
            return ((MediaDeviceInfo[])(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking the caller. The string passed to BeginInvoke
        /// must match the synchronous method's name, because that method carries the serialization
        /// attributes. The callback runs when the reply arrives, and asyncState comes back through
        /// the result's AsyncState property.
        /// </summary>
        public System.IAsyncResult BeginListMediaDevices(string sessionId, string messageId, bool includeMetadata, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListMediaDevices", new object[] {
                        sessionId,
                        messageId,
                        includeMetadata,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass it the IAsyncResult that BeginListMediaDevices returned on this same instance.
        /// EndInvoke waits if the request is still running. A fault or transport error from the
        /// request is thrown here, not from the Begin call.
        /// </summary>
        public MediaDeviceInfo[] EndListMediaDevices(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same extraction as the blocking form, so a nil reply again gives null.
            return ((MediaDeviceInfo[])(results[0]));
        }
        
        /// <summary>
        /// The reply is a single element named out rather than an array of item children. A device
        /// id, a device type and a usage payload travel as separate string elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public WMReportUsageResponse WMReportMediaDeviceUsage([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deviceId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deviceType, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string usageData, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Invoke pairs array entries with the method's parameters by position, so this array
            // must follow the signature exactly. For example, swapping deviceId and deviceType
            // here still compiles, because both are strings, yet each value is sent under the
            // other's element name.
            object[] results = this.Invoke("WMReportMediaDeviceUsage", new object[] {
                        sessionId,
                        messageId,
                        deviceId,
                        deviceType,
                        usageData,
                        extraParameters});
            // A nil out element gives a null response object, so a caller reading its members must
            // check for null first.
            return ((WMReportUsageResponse)(results[0]));
        }
        
        /// <summary>
        /// Takes the six request values in the same order as the blocking form, followed by
        /// callback and state. The string must stay identical to the synchronous method's name.
        /// </summary>
        public System.IAsyncResult BeginWMReportMediaDeviceUsage(string sessionId, string messageId, string deviceId, string deviceType, string usageData, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WMReportMediaDeviceUsage", new object[] {
                        sessionId,
                        messageId,
                        deviceId,
                        deviceType,
                        usageData,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error from the request. It returns null when the server answered with nil.
        /// </summary>
        public WMReportUsageResponse EndWMReportMediaDeviceUsage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMReportUsageResponse)(results[0]));
        }
        
        /// <summary>
        /// Unlike the two other report operations, this one sends no device fields: only the
        /// session and message ids, the usage payload and the extra parameters. It returns the same
        /// response type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public WMReportUsageResponse WMReportPCUsage([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string usageData, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Four values in signature order. The usage payload is a plain string that is not
            // checked locally.
            object[] results = this.Invoke("WMReportPCUsage", new object[] {
                        sessionId,
                        messageId,
                        usageData,
                        extraParameters});
            // A nil reply gives null.
            return ((WMReportUsageResponse)(results[0]));
        }
        
        /// <summary>
        /// Mirrors the blocking form's four parameters, then callback and state.
        /// </summary>
        public System.IAsyncResult BeginWMReportPCUsage(string sessionId, string messageId, string usageData, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WMReportPCUsage", new object[] {
                        sessionId,
                        messageId,
                        usageData,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// The caller must pass the result of BeginWMReportPCUsage from this instance.
        /// </summary>
        public WMReportUsageResponse EndWMReportPCUsage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMReportUsageResponse)(results[0]));
        }
        
        /// <summary>
        /// This is the widest report call. Here usageData comes third, before four device
        /// descriptors. In WMReportMediaDeviceUsage it comes after deviceId and deviceType instead,
        /// so code that moves between the two must not copy argument order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public WMReportUsageResponse WMReportDeviceUsage([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string usageData, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deviceName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deviceManufacturer, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deviceCanonicalName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deviceSerialNumber, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Eight values, seven of them strings in a row from sessionId to deviceSerialNumber.
            // Any reordering compiles and only shows up as misplaced element content on the
            // server.
            object[] results = this.Invoke("WMReportDeviceUsage", new object[] {
                        sessionId,
                        messageId,
                        usageData,
                        deviceName,
                        deviceManufacturer,
                        deviceCanonicalName,
                        deviceSerialNumber,
                        extraParameters});
            // Index 0 holds the decoded out element, or null if it was nil.
            return ((WMReportUsageResponse)(results[0]));
        }
        
        /// <summary>
        /// Eight request values, then callback and state, in the same order as the blocking form.
        /// </summary>
        public System.IAsyncResult BeginWMReportDeviceUsage(string sessionId, string messageId, string usageData, string deviceName, string deviceManufacturer, string deviceCanonicalName, string deviceSerialNumber, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WMReportDeviceUsage", new object[] {
                        sessionId,
                        messageId,
                        usageData,
                        deviceName,
                        deviceManufacturer,
                        deviceCanonicalName,
                        deviceSerialNumber,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke blocks until the reply arrives if it has not yet done so.
        /// </summary>
        public WMReportUsageResponse EndWMReportDeviceUsage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMReportUsageResponse)(results[0]));
        }
        
        /// <summary>
        /// There is no return attribute because the operation returns void. The deviceInfo object
        /// is written by XmlSerializer from its public fields and properties, and a null deviceInfo
        /// is sent as a nil element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetMediaDeviceInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] MediaDeviceInfo deviceInfo, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // The results array is ignored. Success shows only as the absence of an exception.
            this.Invoke("SetMediaDeviceInfo", new object[] {
                        sessionId,
                        messageId,
                        deviceInfo,
                        extraParameters});
        }
        
        /// <summary>
        /// The MediaDeviceInfo instance should stay unchanged until the request has been written,
        /// because it is serialized on the asynchronous path.
        /// </summary>
        public System.IAsyncResult BeginSetMediaDeviceInfo(string sessionId, string messageId, MediaDeviceInfo deviceInfo, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetMediaDeviceInfo", new object[] {
                        sessionId,
                        messageId,
                        deviceInfo,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing, but calling it is the only way to learn of a fault or transport error
        /// in the asynchronous request.
        /// </summary>
        public void EndSetMediaDeviceInfo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// The machine is identified only by the machineId string, and nothing is returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeactivateMachine([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string machineId, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Three strings and the extras, in signature order. No local check is made on
            // machineId, so null reaches the server as nil.
            this.Invoke("DeactivateMachine", new object[] {
                        sessionId,
                        messageId,
                        machineId,
                        extraParameters});
        }
        
        /// <summary>
        /// Same request values as the blocking form, followed by callback and state.
        /// </summary>
        public System.IAsyncResult BeginDeactivateMachine(string sessionId, string messageId, string machineId, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeactivateMachine", new object[] {
                        sessionId,
                        messageId,
                        machineId,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the request and surfaces any error it raised.
        /// </summary>
        public void EndDeactivateMachine(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// includeMetadata is a bool, so it is always written as true or false. IsNullable has no
        /// effect on value-type parameters because they cannot be null.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public MediaDeviceInfo GetMediaDeviceInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, bool includeMetadata, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deviceId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deviceType, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // The bool sits third, between messageId and deviceId. This order differs from
            // ListMediaDevices, where it is followed only by the extras.
            object[] results = this.Invoke("GetMediaDeviceInfo", new object[] {
                        sessionId,
                        messageId,
                        includeMetadata,
                        deviceId,
                        deviceType,
                        extraParameters});
            // Returns a single object, or null when the server sends nil.
            return ((MediaDeviceInfo)(results[0]));
        }
        
        /// <summary>
        /// Six request values, then callback and state.
        /// </summary>
        public System.IAsyncResult BeginGetMediaDeviceInfo(string sessionId, string messageId, bool includeMetadata, string deviceId, string deviceType, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMediaDeviceInfo", new object[] {
                        sessionId,
                        messageId,
                        includeMetadata,
                        deviceId,
                        deviceType,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads index 0 the same way as the blocking form.
        /// </summary>
        public MediaDeviceInfo EndGetMediaDeviceInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MediaDeviceInfo)(results[0]));
        }
        
        /// <summary>
        /// At fifteen arguments this is the largest operation. The three enum parameters are
        /// written by their member names. sequence and timeStamp are value types, so they are
        /// always sent and never nil.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendQualityOfServiceData([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, QualityOfServiceEventCode eventCode, QualityOfServiceFaultCode faultCode, QualityOfServiceReasonCode reasonCode, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string errorCode, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string message, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerId, int sequence, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string clientGUID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string clientBuildNo, System.DateTime timeStamp, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string osVersion, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string wmVersion, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // The three enums come first, then errorCode and message as adjacent strings. Swapping
            // those two strings, or retailerId and clientGUID, compiles but sends the values under
            // the wrong element names.
            this.Invoke("SendQualityOfServiceData", new object[] {
                        sessionId,
                        messageId,
                        eventCode,
                        faultCode,
                        reasonCode,
                        errorCode,
                        message,
                        retailerId,
                        sequence,
                        clientGUID,
                        clientBuildNo,
                        timeStamp,
                        osVersion,
                        wmVersion,
                        extraParameters});
        }
        
        /// <summary>
        /// Seventeen parameters: the fifteen request values, then callback and asyncState.
        /// </summary>
        public System.IAsyncResult BeginSendQualityOfServiceData(string sessionId, string messageId, QualityOfServiceEventCode eventCode, QualityOfServiceFaultCode faultCode, QualityOfServiceReasonCode reasonCode, string errorCode, string message, string retailerId, int sequence, string clientGUID, string clientBuildNo, System.DateTime timeStamp, string osVersion, string wmVersion, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendQualityOfServiceData", new object[] {
                        sessionId,
                        messageId,
                        eventCode,
                        faultCode,
                        reasonCode,
                        errorCode,
                        message,
                        retailerId,
                        sequence,
                        clientGUID,
                        clientBuildNo,
                        timeStamp,
                        osVersion,
                        wmVersion,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Only reports completion or throws, because the operation returns no data.
        /// </summary>
        public void EndSendQualityOfServiceData(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// startingFrom is written as an xsd:dateTime, and its Kind decides the zone marker. A Utc
        /// value ends in Z, a Local value carries the machine's offset, and an Unspecified value
        /// carries none, so the same clock time can reach the server as different instants.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public DownloadHistoryItem[] GetDownloadHistory([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, System.DateTime startingFrom, int offset, int maxResults, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // offset and maxResults are forwarded unchanged with no local range check. For
            // example, offset -1 and maxResults 0 go out as -1 and 0.
            object[] results = this.Invoke("GetDownloadHistory", new object[] {
                        sessionId,
                        messageId,
                        startingFrom,
                        offset,
                        maxResults,
                        extraParameters});
            // The items are read from the out array. A nil reply gives null rather than an empty
            // array.
            return ((DownloadHistoryItem[])(results[0]));
        }
        
        /// <summary>
        /// Same order as the blocking form: the date, then the two integers, then the extras.
        /// </summary>
        public System.IAsyncResult BeginGetDownloadHistory(string sessionId, string messageId, System.DateTime startingFrom, int offset, int maxResults, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDownloadHistory", new object[] {
                        sessionId,
                        messageId,
                        startingFrom,
                        offset,
                        maxResults,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Any fault from the paged request is raised here.
        /// </summary>
        public DownloadHistoryItem[] EndGetDownloadHistory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DownloadHistoryItem[])(results[0]));
        }
        
        /// <summary>
        /// wmClientDrmInfo is a complex object serialized from its public members. keyId travels as
        /// a string, and rights as an enum written by member name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public WMLeafLicense WMGetLeafLicense([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] WMClientDrmInfo wmClientDrmInfo, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string keyId, ContentRights rights, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Six values. The DRM object comes before keyId, and rights comes after it.
            object[] results = this.Invoke("WMGetLeafLicense", new object[] {
                        sessionId,
                        messageId,
                        wmClientDrmInfo,
                        keyId,
                        rights,
                        extraParameters});
            // A nil out element gives a null license.
            return ((WMLeafLicense)(results[0]));
        }
        
        /// <summary>
        /// Six request values, then callback and state.
        /// </summary>
        public System.IAsyncResult BeginWMGetLeafLicense(string sessionId, string messageId, WMClientDrmInfo wmClientDrmInfo, string keyId, ContentRights rights, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WMGetLeafLicense", new object[] {
                        sessionId,
                        messageId,
                        wmClientDrmInfo,
                        keyId,
                        rights,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the license, or null when the server sent nil.
        /// </summary>
        public WMLeafLicense EndWMGetLeafLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMLeafLicense)(results[0]));
        }
        
        /// <summary>
        /// This operation takes no sessionId. It sends the retailer credentials, client and machine
        /// identifiers and operating-system details, and returns a SessionInfo. It matches Login
        /// except for an extra mediaDeviceType placed just before the extras.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public SessionInfo LoginEx([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerAuthToken, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string clientGuid, bool forceLogin, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string machineId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string osName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string osVersion, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string osServicePack, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string mediaDeviceType, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Ten values. forceLogin is a bool fixed at the fourth position, and mediaDeviceType
            // is ninth.
            object[] results = this.Invoke("LoginEx", new object[] {
                        retailerId,
                        retailerAuthToken,
                        clientGuid,
                        forceLogin,
                        machineId,
                        osName,
                        osVersion,
                        osServicePack,
                        mediaDeviceType,
                        extraParameters});
            // A nil reply gives a null SessionInfo, so check it before reading any session data.
            return ((SessionInfo)(results[0]));
        }
        
        /// <summary>
        /// Ten request values, then callback and state. The string must stay LoginEx.
        /// </summary>
        public System.IAsyncResult BeginLoginEx(string retailerId, string retailerAuthToken, string clientGuid, bool forceLogin, string machineId, string osName, string osVersion, string osServicePack, string mediaDeviceType, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LoginEx", new object[] {
                        retailerId,
                        retailerAuthToken,
                        clientGuid,
                        forceLogin,
                        machineId,
                        osName,
                        osVersion,
                        osServicePack,
                        mediaDeviceType,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Errors from the login request, such as a server fault, are thrown here.
        /// </summary>
        public SessionInfo EndLoginEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SessionInfo)(results[0]));
        }
        
        /// <summary>
        /// The same request as LoginEx without mediaDeviceType. Its nine arguments end with
        /// osServicePack and the extras.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public SessionInfo Login([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerAuthToken, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string clientGuid, bool forceLogin, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string machineId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string osName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string osVersion, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string osServicePack, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // The argument order matches LoginEx up to osServicePack. Adding a value here without
            // also changing the signature would misalign every later element.
            object[] results = this.Invoke("Login", new object[] {
                        retailerId,
                        retailerAuthToken,
                        clientGuid,
                        forceLogin,
                        machineId,
                        osName,
                        osVersion,
                        osServicePack,
                        extraParameters});
            // Returns null when the server sends nil.
            return ((SessionInfo)(results[0]));
        }
        
        /// <summary>
        /// Nine request values, then callback and state.
        /// </summary>
        public System.IAsyncResult BeginLogin(string retailerId, string retailerAuthToken, string clientGuid, bool forceLogin, string machineId, string osName, string osVersion, string osServicePack, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Login", new object[] {
                        retailerId,
                        retailerAuthToken,
                        clientGuid,
                        forceLogin,
                        machineId,
                        osName,
                        osVersion,
                        osServicePack,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginLogin, not from BeginLoginEx, so that the result
        /// matches the method metadata used for the request.
        /// </summary>
        public SessionInfo EndLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SessionInfo)(results[0]));
        }
        
        /// <summary>
        /// Takes retailerId in addition to the session. Three identifiers follow as adjacent
        /// strings, assetGroupCode, assetCode and mnetTrackId, and then a ContentRights enum.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public MediaLocation GetMediaLocation([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string assetGroupCode, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string assetCode, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string mnetTrackId, ContentRights rights, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Eight values. The three adjacent identifier strings can be swapped without a compile
            // error, so their order must follow the signature.
            object[] results = this.Invoke("GetMediaLocation", new object[] {
                        sessionId,
                        messageId,
                        retailerId,
                        assetGroupCode,
                        assetCode,
                        mnetTrackId,
                        rights,
                        extraParameters});
            // A nil reply gives a null MediaLocation.
            return ((MediaLocation)(results[0]));
        }
        
        /// <summary>
        /// Eight request values, then callback and state.
        /// </summary>
        public System.IAsyncResult BeginGetMediaLocation(string sessionId, string messageId, string retailerId, string assetGroupCode, string assetCode, string mnetTrackId, ContentRights rights, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMediaLocation", new object[] {
                        sessionId,
                        messageId,
                        retailerId,
                        assetGroupCode,
                        assetCode,
                        mnetTrackId,
                        rights,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads index 0, or raises the request's error.
        /// </summary>
        public MediaLocation EndGetMediaLocation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MediaLocation)(results[0]));
        }
        
        /// <summary>
        /// The smallest operation: only the two ids and the extras are sent, and nothing comes
        /// back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Logout([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // The results are discarded. A completed call without an exception is the only sign of
            // success.
            this.Invoke("Logout", new object[] {
                        sessionId,
                        messageId,
                        extraParameters});
        }
        
        /// <summary>
        /// Three request values, then callback and state.
        /// </summary>
        public System.IAsyncResult BeginLogout(string sessionId, string messageId, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Logout", new object[] {
                        sessionId,
                        messageId,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Must still be called to see whether the asynchronous request failed.
        /// </summary>
        public void EndLogout(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Sends a reportId and returns nothing. The reportId is not checked locally.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void WMReportUsageAcknowledge([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string reportId, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Four values in signature order.
            this.Invoke("WMReportUsageAcknowledge", new object[] {
                        sessionId,
                        messageId,
                        reportId,
                        extraParameters});
        }
        
        /// <summary>
        /// Same values as the blocking form, then callback and state.
        /// </summary>
        public System.IAsyncResult BeginWMReportUsageAcknowledge(string sessionId, string messageId, string reportId, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WMReportUsageAcknowledge", new object[] {
                        sessionId,
                        messageId,
                        reportId,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Surfaces any fault from the request.
        /// </summary>
        public void EndWMReportUsageAcknowledge(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Sends the same DRM object as WMGetLeafLicense but without keyId or rights, and returns a
        /// WMRootLicense.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public WMRootLicense WMGetRootLicense([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] WMClientDrmInfo wmClientDrmInfo, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Four values: the two ids, the DRM object, and the extras.
            object[] results = this.Invoke("WMGetRootLicense", new object[] {
                        sessionId,
                        messageId,
                        wmClientDrmInfo,
                        extraParameters});
            // A nil reply gives a null license.
            return ((WMRootLicense)(results[0]));
        }
        
        /// <summary>
        /// Four request values, then callback and state.
        /// </summary>
        public System.IAsyncResult BeginWMGetRootLicense(string sessionId, string messageId, WMClientDrmInfo wmClientDrmInfo, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WMGetRootLicense", new object[] {
                        sessionId,
                        messageId,
                        wmClientDrmInfo,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the root license, or null.
        /// </summary>
        public WMRootLicense EndWMGetRootLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMRootLicense)(results[0]));
        }
        
        /// <summary>
        /// Pages by offset and maxResults like GetDownloadHistory, but without a starting date.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public PurchaseInfoItem[] GetPurchaseInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, int offset, int maxResults, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // The two integers go out unchanged, so a value of 0 or below is sent as is.
            object[] results = this.Invoke("GetPurchaseInfo", new object[] {
                        sessionId,
                        messageId,
                        offset,
                        maxResults,
                        extraParameters});
            // A nil out array gives null, and an out element with no item children gives an empty
            // array.
            return ((PurchaseInfoItem[])(results[0]));
        }
        
        /// <summary>
        /// Five request values, then callback and state.
        /// </summary>
        public System.IAsyncResult BeginGetPurchaseInfo(string sessionId, string messageId, int offset, int maxResults, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPurchaseInfo", new object[] {
                        sessionId,
                        messageId,
                        offset,
                        maxResults,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Raises any error from the request, or returns the array.
        /// </summary>
        public PurchaseInfoItem[] EndGetPurchaseInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PurchaseInfoItem[])(results[0]));
        }
        
        /// <summary>
        /// Sends a machineId and a friendlyName and returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetMachineName([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string machineId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string friendlyName, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // machineId and friendlyName are adjacent strings, so swapping them compiles but
            // renames the wrong element.
            this.Invoke("SetMachineName", new object[] {
                        sessionId,
                        messageId,
                        machineId,
                        friendlyName,
                        extraParameters});
        }
        
        /// <summary>
        /// Same four request values, then callback and state.
        /// </summary>
        public System.IAsyncResult BeginSetMachineName(string sessionId, string messageId, string machineId, string friendlyName, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetMachineName", new object[] {
                        sessionId,
                        messageId,
                        machineId,
                        friendlyName,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the request and rethrows any error.
        /// </summary>
        public void EndSetMachineName(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// includeMachineList is a bool and is always sent, since a value type cannot be nil.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public AccountInfo GetAccountInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, bool includeMachineList, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Four values, with the bool third.
            object[] results = this.Invoke("GetAccountInfo", new object[] {
                        sessionId,
                        messageId,
                        includeMachineList,
                        extraParameters});
            // A nil reply gives a null AccountInfo.
            return ((AccountInfo)(results[0]));
        }
        
        /// <summary>
        /// Four request values, then callback and state.
        /// </summary>
        public System.IAsyncResult BeginGetAccountInfo(string sessionId, string messageId, bool includeMachineList, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAccountInfo", new object[] {
                        sessionId,
                        messageId,
                        includeMachineList,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the account object, or null.
        /// </summary>
        public AccountInfo EndGetAccountInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AccountInfo)(results[0]));
        }
        
        /// <summary>
        /// trackIds is written as an element with one item child per string. A null array is sent
        /// as nil, while an empty array is sent as an element with no children, and the server
        /// receives these as different requests.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.fulfillment.example", ResponseNamespace="http://ws.fulfillment.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public PurchaseInfoItem[] GetPurchaseInfoFor([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] string[] trackIds, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // The array is passed as one value, so Invoke still gets four entries whatever its
            // length. For example, three ids produce three item children inside the single
            // trackIds element.
            object[] results = this.Invoke("GetPurchaseInfoFor", new object[] {
                        sessionId,
                        messageId,
                        trackIds,
                        extraParameters});
            // A nil reply gives null rather than an empty array.
            return ((PurchaseInfoItem[])(results[0]));
        }
        
        /// <summary>
        /// Four request values, then callback and state.
        /// </summary>
        public System.IAsyncResult BeginGetPurchaseInfoFor(string sessionId, string messageId, string[] trackIds, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPurchaseInfoFor", new object[] {
                        sessionId,
                        messageId,
                        trackIds,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// The final End method follows the same pattern: it returns index 0, or null when the
        /// server sent nil.
        /// </summary>
        public PurchaseInfoItem[] EndGetPurchaseInfoFor(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PurchaseInfoItem[])(results[0]));
        }
    }
}
