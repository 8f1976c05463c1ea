/*
 * Wraps four remote playlist operations as SOAP calls over HTTP, and declares the data types that
 * the XmlSerializer maps to and from their message bodies. Each operation has a blocking method
 * and a Begin/End pair. All three forms pass their arguments, in declaration order, to the base
 * SoapHttpClientProtocol, which builds a document/literal wrapped request, sends it to Url and
 * decodes the reply. The constructor fixes the endpoint once, from application settings or a
 * built-in default. The data classes are plain field bags, and their *Specified flags decide which
 * value-type fields appear on the wire.
 */
namespace Zenvirel.WebServices.Community {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The binding attribute gives the binding name and namespace that the proxy's operations
    /// belong to; the debugger steps over every member of this class.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CommunityServiceHttpBinding", Namespace="http://ws.service.example")]
    public class CommunityService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Url is read once per instance here, so a later change to the setting does not affect
        /// proxies that already exist, although callers can still assign Url directly.
        /// </summary>
        public CommunityService() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Zenvirel.WebServices.Community.CommunityService"];
            // A missing key yields null and falls back to the default endpoint below; any value
            // that is present is used as the endpoint.
            if ((urlSetting != null)) {
                this.Url = urlSetting + "";
            }
            else {
                this.Url = "http://community-services.example/ws/services/CommunityService";
            }
        }
        
        /// <summary>
        /// Wrapped style sends the four arguments as child elements of one element named
        /// UploadUserPlaylist in the request namespace. The reply's out element becomes the
        /// returned string. IsNullable makes a null argument go out as an explicit nil element
        /// instead of being dropped.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.service.example", ResponseNamespace="http://ws.service.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string UploadUserPlaylist([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] UserPlaylist playlist, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // The array order must match the parameter order, because the serializer maps entries
            // to message parts by position, and results[0] holds the single return part. A server
            // fault or transport failure is thrown from Invoke and is not returned as a value.
            object[] results = this.Invoke("UploadUserPlaylist", new object[] {
                        sessionId,
                        messageId,
                        playlist,
                        extraParameters});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the same call without blocking. callback runs when the call completes, and
        /// asyncState comes back through the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginUploadUserPlaylist(string sessionId, string messageId, UserPlaylist playlist, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadUserPlaylist", new object[] {
                        sessionId,
                        messageId,
                        playlist,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult from BeginUploadUserPlaylist. It blocks until the reply
        /// arrives, and any fault or transport error is rethrown here.
        /// </summary>
        public string EndUploadUserPlaylist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The reply is an array inside an out element, with each entry in an item element. A nil
        /// out element deserializes to null, which is distinct from an empty array, so callers must
        /// handle both.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.service.example", ResponseNamespace="http://ws.service.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public UserPlaylistItem[] GetUserPlaylistItems([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string mnetPlaylistId, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Same positional contract as UploadUserPlaylist, with mnetPlaylistId in third place
            // instead of a playlist object.
            object[] results = this.Invoke("GetUserPlaylistItems", new object[] {
                        sessionId,
                        messageId,
                        mnetPlaylistId,
                        extraParameters});
            return ((UserPlaylistItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetUserPlaylistItems(string sessionId, string messageId, string mnetPlaylistId, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserPlaylistItems", new object[] {
                        sessionId,
                        messageId,
                        mnetPlaylistId,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// The cast relies on the reply part being declared as a UserPlaylistItem array, as in the
        /// blocking form.
        /// </summary>
        public UserPlaylistItem[] EndGetUserPlaylistItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserPlaylistItem[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.service.example", ResponseNamespace="http://ws.service.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public UserPlaylistMetadata[] GetUserPlaylists([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Unlike the other calls, this one names no playlist: only the session and message ids
            // and the optional extras are sent.
            object[] results = this.Invoke("GetUserPlaylists", new object[] {
                        sessionId,
                        messageId,
                        extraParameters});
            return ((UserPlaylistMetadata[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetUserPlaylists(string sessionId, string messageId, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserPlaylists", new object[] {
                        sessionId,
                        messageId,
                        extraParameters}, callback, asyncState);
        }
        
        public UserPlaylistMetadata[] EndGetUserPlaylists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserPlaylistMetadata[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.service.example", ResponseNamespace="http://ws.service.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteUserPlaylist([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sessionId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string mnetPlaylistId, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("item")] CustomProperty[] extraParameters) {
            // Nothing is read from the reply, so a successful delete shows only as Invoke
            // returning without an exception.
            this.Invoke("DeleteUserPlaylist", new object[] {
                        sessionId,
                        messageId,
                        mnetPlaylistId,
                        extraParameters});
        }
        
        public System.IAsyncResult BeginDeleteUserPlaylist(string sessionId, string messageId, string mnetPlaylistId, CustomProperty[] extraParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteUserPlaylist", new object[] {
                        sessionId,
                        messageId,
                        mnetPlaylistId,
                        extraParameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Still needed after BeginDeleteUserPlaylist, because this is where a failed delete
        /// surfaces as an exception.
        /// </summary>
        public void EndDeleteUserPlaylist(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
    
    /// <summary>
    /// Upload body that pairs the track entries with their descriptive metadata; either part may be
    /// null and is then sent as nil.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.service.example")]
    public class UserPlaylist {
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public UserPlaylistItem[] items;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UserPlaylistMetadata metadata;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.service.example")]
    public class UserPlaylistItem {
        /// <summary>
        /// DateTime cannot be null, so it is written only when addedSinceSpecified is true. After a
        /// read, a false flag means the element was absent and addedSince holds DateTime.MinValue.
        /// </summary>
        public System.DateTime addedSince;
        
        /// <summary>
        /// XmlIgnore keeps the flag itself off the wire; the serializer still links it to
        /// addedSince through the FieldNameSpecified naming pattern.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool addedSinceSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string mnetTrackId;
    }

    /// <summary>
    /// Name/value pair carried in the extraParameters arrays of every playlist call, where each
    /// pair is written as an item element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.service.example")]
    public class CustomProperty {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string value;
    }

    /// <summary>
    /// Returned by GetUserPlaylists and carried inside UserPlaylist. String fields go out as nil
    /// when null. Each value-type field has a paired Specified flag that must be set to true before
    /// its value is sent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.service.example")]
    public class UserPlaylistMetadata {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string additionalData;
        public System.DateTime clientCreatedDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clientCreatedDateSpecified;
        public System.DateTime clientUpdatedDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clientUpdatedDateSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string description;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string duration;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string genre;
        /// <summary>
        /// With isCensoredSpecified false, isCensored is not sent at all, so a false value here
        /// means "absent", not "not censored". Set both fields when uploading.
        /// </summary>
        public bool isCensored;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isCensoredSpecified;
        public bool isExplicit;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isExplicitSpecified;
        public bool isShared;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isSharedSpecified;
        public System.DateTime lastRequestedDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastRequestedDateSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string mnetId;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string playTime;
        /// <summary>
        /// Example: rank = 5 with rankSpecified left false sends no rank element. After a read,
        /// rank 0 with rankSpecified false means the server omitted the field.
        /// </summary>
        public int rank;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rankSpecified;
        public int trackCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trackCountSpecified;
        /// <summary>
        /// The type element is written only when typeSpecified is true, and on read the flag shows
        /// whether it was present.
        /// </summary>
        public PlaylistType type;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified;
        public System.DateTime uploadedDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool uploadedDateSpecified;
        public int voteCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool voteCountSpecified;
        public int voteTotal;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool voteTotalSpecified;
    }
}
