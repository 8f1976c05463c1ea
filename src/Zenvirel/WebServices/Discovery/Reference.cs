/*
 * Client-side proxy for a SOAP discovery service, plus the XML-mapped data classes its messages
 * carry. DiscoveryService inherits SoapHttpClientProtocol, and each remote operation is exposed
 * three ways: a blocking call, a Begin method that starts it asynchronously, and an End method
 * that collects the result. Every method packs its arguments into an object array in signature
 * order and hands it to Invoke or BeginInvoke. The base class then uses XmlSerializer and the
 * attributes here to build the document/literal request and to read the single "out" element back.
 * The data classes rely on XmlSerializer conventions: public fields become elements, and a
 * companion bool marked XmlIgnore controls whether a value-type field is written at all.
 */
namespace Zenvirel.WebServices.Discovery {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these wrappers instead of into them.
    /// WebServiceBinding names the binding every operation belongs to. XmlInclude registers Query
    /// with the serializer when it builds this proxy's message mappings, so objects of that type
    /// can be written with an xsi:type marker where a different declared type is expected.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DiscoveryServiceHttpBinding", Namespace="http://ws.zenvirel.com")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Query))]
    public class DiscoveryService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Picks the endpoint once, at construction. If the application settings hold the key, that
        /// value becomes Url. Only a missing key, which reads as null, falls back to the built-in
        /// address; a present but blank value is still used as is. Change Url after construction to
        /// target another endpoint for this instance only.
        /// </summary>
        public DiscoveryService() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Zenvirel.WebServices.Discovery.DiscoveryService"];
            if ((urlSetting != null)){
                // Concatenating with an empty string gives a string equal to the configured value,
                // so Url ends up as exactly what the setting holds.
                this.Url = string.Concat(urlSetting, "");
            }
            else {
                // Both literals are joined at compile time into one constant address, used only
                // when no setting exists.
                this.Url = "http://discovery-services.example/services/Discovery" +
                    "Service";
            }
        }

        /// <summary>
        /// Document/literal, wrapped style: the request body is one element named after the
        /// operation, with each parameter as a child element, and the SOAPAction header is empty.
        /// The same attribute shape is repeated on every operation below, so a change to the
        /// service namespace must be made in all of them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void setRetailPriceService([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] RetailPriceService retailPriceService) {
            // Invoke finds this method's serialization metadata by the name passed, so the string
            // must match the C# method name exactly. Nothing is returned because the operation has
            // no output, and the result array is discarded.
            this.Invoke("setRetailPriceService", new object[] {
                        retailPriceService});
        }
        
        /// <summary>
        /// Starts the same call without blocking and returns an IAsyncResult at once. When the call
        /// completes, callback runs and can read asyncState back from the result. Pass that result
        /// to the matching End method exactly once.
        /// </summary>
        public System.IAsyncResult BeginsetRetailPriceService(RetailPriceService retailPriceService, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setRetailPriceService", new object[] {
                        retailPriceService}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the call is still running, and rethrows any SOAP fault or transport
        /// error here rather than in Begin. Callers must still call it for a void operation to
        /// observe failures.
        /// </summary>
        public void EndsetRetailPriceService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// The return value is read from an element named "out". IsNullable allows it to arrive as
        /// an xsi:nil element, which deserializes to null.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public TrackSearchResponse SearchPopularTracks([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] PopularTrackQuery query, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] TrackFields expectedFields, TrackOrderByClause orderBy, int offset, int maxResults) {
            // Array order must match the parameter order above, because the serializer maps
            // elements to parameters by position. For example, swapping offset and maxResults here
            // would send a request for 10 results from position 50 as 50 results from position 10.
            object[] results = this.Invoke("SearchPopularTracks", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults});
            // The response carries one output, so the deserialized "out" element is always at
            // index 0. If the service returns nil, the cast yields null, and callers must check
            // for that before reading fields.
            return ((TrackSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Builds the same argument array in the same order as the blocking call. The two must be
        /// kept in sync, or async calls will send differently shaped requests.
        /// </summary>
        public System.IAsyncResult BeginSearchPopularTracks(PopularTrackQuery query, TrackFields expectedFields, TrackOrderByClause orderBy, int offset, int maxResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchPopularTracks", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts the first result element just as the blocking call does. A fault raised during the
        /// call surfaces from EndInvoke before the cast.
        /// </summary>
        public TrackSearchResponse EndSearchPopularTracks(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TrackSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Looks up metadata for an explicit list of ids rather than running a search. The trackIds
        /// array is written as a wrapper element whose children are each named "item"; a null array
        /// becomes a nil wrapper, while an empty array becomes a wrapper with no children. IdType
        /// travels as an enum value, so the service learns how to read the ids.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public VideoClipSearchResponse GetVideoClipsMetadata([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerId, IdType type, [System.Xml.Serialization.XmlArrayItemAttribute("item")] [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] string[] trackIds, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] VideoClipFields expectedFields) {
            // Four arguments go out in signature order, with no paging or ordering, so the
            // response size is determined by the id list and the service.
            object[] results = this.Invoke("GetVideoClipsMetadata", new object[] {
                        retailerId,
                        type,
                        trackIds,
                        expectedFields});
            // Returns the same response type as SearchVideoClips, so callers can handle results
            // from both paths with the same code.
            return ((VideoClipSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Async counterpart; its argument array must stay identical in order to the blocking
        /// version.
        /// </summary>
        public System.IAsyncResult BeginGetVideoClipsMetadata(string retailerId, IdType type, string[] trackIds, VideoClipFields expectedFields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVideoClipsMetadata", new object[] {
                        retailerId,
                        type,
                        trackIds,
                        expectedFields}, callback, asyncState);
        }
        
        public VideoClipSearchResponse EndGetVideoClipsMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VideoClipSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Same shape as SearchPopularTracks, with a TrackQuery in place of the popularity query.
        /// It shares the track field selector, ordering type and response type, so both paths
        /// produce comparable results.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public TrackSearchResponse SearchTracks([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] TrackQuery query, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] TrackFields expectedFields, TrackOrderByClause orderBy, int offset, int maxResults) {
            // Five elements in signature order: query, field selector, ordering, paging start,
            // page size.
            object[] results = this.Invoke("SearchTracks", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults});
            return ((TrackSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSearchTracks(TrackQuery query, TrackFields expectedFields, TrackOrderByClause orderBy, int offset, int maxResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchTracks", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults}, callback, asyncState);
        }
        
        /// <summary>
        /// Fault or transport errors from the asynchronous call are thrown here, not in
        /// BeginSearchTracks.
        /// </summary>
        public TrackSearchResponse EndSearchTracks(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TrackSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Popularity-based counterpart of SearchContributors. It takes the same field selector,
        /// ordering and paging parameters and returns the same ContributorSearchResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public ContributorSearchResponse SearchPopularContributors([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] PopularContributorQuery query, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ContributorFields expectedFields, ContributorOrderByClause orderBy, int offset, int maxResults) {
            // orderBy is a value type, so a default-initialized value is still sent whenever the
            // caller passes nothing specific.
            object[] results = this.Invoke("SearchPopularContributors", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults});
            return ((ContributorSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSearchPopularContributors(PopularContributorQuery query, ContributorFields expectedFields, ContributorOrderByClause orderBy, int offset, int maxResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchPopularContributors", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults}, callback, asyncState);
        }
        
        public ContributorSearchResponse EndSearchPopularContributors(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContributorSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Query-based video clip search, paired with SearchPopularVideoClips. Both share the
        /// VideoClipFields selector and the VideoClipOrderByClause ordering.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public VideoClipSearchResponse SearchVideoClips([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] VideoClipQuery query, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] VideoClipFields expectedFields, VideoClipOrderByClause orderBy, int offset, int maxResults) {
            // Argument order here must mirror BeginSearchVideoClips, which builds the same array.
            object[] results = this.Invoke("SearchVideoClips", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults});
            return ((VideoClipSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSearchVideoClips(VideoClipQuery query, VideoClipFields expectedFields, VideoClipOrderByClause orderBy, int offset, int maxResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchVideoClips", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults}, callback, asyncState);
        }
        
        public VideoClipSearchResponse EndSearchVideoClips(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VideoClipSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Query-based album search. Paging works through offset and maxResults exactly as in the
        /// other search operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public AlbumSearchResponse SearchAlbums([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] AlbumQuery query, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] AlbumFields expectedFields, AlbumOrderByClause orderBy, int offset, int maxResults) {
            object[] results = this.Invoke("SearchAlbums", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults});
            // A nil "out" element gives null here rather than an empty response object.
            return ((AlbumSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSearchAlbums(AlbumQuery query, AlbumFields expectedFields, AlbumOrderByClause orderBy, int offset, int maxResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchAlbums", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults}, callback, asyncState);
        }
        
        public AlbumSearchResponse EndSearchAlbums(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AlbumSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Id-list lookup for albums. albumIds is serialized as "item" children under a nullable
        /// wrapper, in the same way as the track and video clip lookups.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public AlbumSearchResponse GetAlbumsMetadata([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerId, IdType type, [System.Xml.Serialization.XmlArrayItemAttribute("item")] [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] string[] albumIds, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] AlbumFields expectedFields) {
            // retailerId may be null and is then sent as a nil element, not omitted.
            object[] results = this.Invoke("GetAlbumsMetadata", new object[] {
                        retailerId,
                        type,
                        albumIds,
                        expectedFields});
            return ((AlbumSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAlbumsMetadata(string retailerId, IdType type, string[] albumIds, AlbumFields expectedFields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAlbumsMetadata", new object[] {
                        retailerId,
                        type,
                        albumIds,
                        expectedFields}, callback, asyncState);
        }
        
        public AlbumSearchResponse EndGetAlbumsMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AlbumSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Popularity-based album search. It shares AlbumFields, AlbumOrderByClause and
        /// AlbumSearchResponse with SearchAlbums and GetAlbumsMetadata.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public AlbumSearchResponse SearchPopularAlbums([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] PopularAlbumQuery query, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] AlbumFields expectedFields, AlbumOrderByClause orderBy, int offset, int maxResults) {
            object[] results = this.Invoke("SearchPopularAlbums", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults});
            return ((AlbumSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSearchPopularAlbums(PopularAlbumQuery query, AlbumFields expectedFields, AlbumOrderByClause orderBy, int offset, int maxResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchPopularAlbums", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults}, callback, asyncState);
        }
        
        public AlbumSearchResponse EndSearchPopularAlbums(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AlbumSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Id-list lookup for contributors. It returns the same response type as both contributor
        /// searches.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public ContributorSearchResponse GetContributorsMetadata([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerId, IdType type, [System.Xml.Serialization.XmlArrayItemAttribute("item")] [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] string[] contributorIds, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ContributorFields expectedFields) {
            object[] results = this.Invoke("GetContributorsMetadata", new object[] {
                        retailerId,
                        type,
                        contributorIds,
                        expectedFields});
            return ((ContributorSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetContributorsMetadata(string retailerId, IdType type, string[] contributorIds, ContributorFields expectedFields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContributorsMetadata", new object[] {
                        retailerId,
                        type,
                        contributorIds,
                        expectedFields}, callback, asyncState);
        }
        
        public ContributorSearchResponse EndGetContributorsMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContributorSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Unlike the other operations, the result is a bare string array. XmlArray names the
        /// wrapper "out" and XmlArrayItem names each entry "item"; both attributes are needed to
        /// match the response layout.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public string[] GetPlaylistTypes([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerId) {
            // The only input is retailerId, so the list depends on nothing else in the request.
            object[] results = this.Invoke("GetPlaylistTypes", new object[] {
                        retailerId});
            // A nil wrapper deserializes to null, and an empty wrapper to a zero-length array.
            // Callers should handle both.
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetPlaylistTypes(string retailerId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPlaylistTypes", new object[] {
                        retailerId}, callback, asyncState);
        }
        
        /// <summary>
        /// Same cast as the blocking version; the async path returns the string array unchanged.
        /// </summary>
        public string[] EndGetPlaylistTypes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Id-list lookup for tracks. It mirrors GetVideoClipsMetadata, but with TrackFields and a
        /// TrackSearchResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public TrackSearchResponse GetTracksMetadata([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerId, IdType type, [System.Xml.Serialization.XmlArrayItemAttribute("item")] [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] string[] trackIds, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] TrackFields expectedFields) {
            object[] results = this.Invoke("GetTracksMetadata", new object[] {
                        retailerId,
                        type,
                        trackIds,
                        expectedFields});
            return ((TrackSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTracksMetadata(string retailerId, IdType type, string[] trackIds, TrackFields expectedFields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTracksMetadata", new object[] {
                        retailerId,
                        type,
                        trackIds,
                        expectedFields}, callback, asyncState);
        }
        
        public TrackSearchResponse EndGetTracksMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TrackSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Unlike the other lookups, this one has no IdType parameter, so the ids are passed as
        /// given in playlistGUIDs. The call carries three arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public PlaylistSearchResponse GetPlaylistMetadata([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerId, [System.Xml.Serialization.XmlArrayItemAttribute("item")] [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] string[] playlistGUIDs, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] PlaylistFields expectedFields) {
            // Three elements only. Adding an IdType here without changing the signature would
            // break the positional mapping.
            object[] results = this.Invoke("GetPlaylistMetadata", new object[] {
                        retailerId,
                        playlistGUIDs,
                        expectedFields});
            return ((PlaylistSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetPlaylistMetadata(string retailerId, string[] playlistGUIDs, PlaylistFields expectedFields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPlaylistMetadata", new object[] {
                        retailerId,
                        playlistGUIDs,
                        expectedFields}, callback, asyncState);
        }
        
        public PlaylistSearchResponse EndGetPlaylistMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PlaylistSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// The only search without an ordering parameter. The request holds query, field selector,
        /// offset and maxResults, in that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public PlaylistSearchResponse SearchPlaylists([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] PlaylistQuery query, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] PlaylistFields expectedFields, int offset, int maxResults) {
            // Four elements; keep them aligned with BeginSearchPlaylists, which omits ordering in
            // the same way.
            object[] results = this.Invoke("SearchPlaylists", new object[] {
                        query,
                        expectedFields,
                        offset,
                        maxResults});
            return ((PlaylistSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSearchPlaylists(PlaylistQuery query, PlaylistFields expectedFields, int offset, int maxResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchPlaylists", new object[] {
                        query,
                        expectedFields,
                        offset,
                        maxResults}, callback, asyncState);
        }
        
        public PlaylistSearchResponse EndSearchPlaylists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PlaylistSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Query-based contributor search, paired with SearchPopularContributors. Both return
        /// ContributorSearchResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public ContributorSearchResponse SearchContributors([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ContributorQuery query, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ContributorFields expectedFields, ContributorOrderByClause orderBy, int offset, int maxResults) {
            object[] results = this.Invoke("SearchContributors", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults});
            return ((ContributorSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSearchContributors(ContributorQuery query, ContributorFields expectedFields, ContributorOrderByClause orderBy, int offset, int maxResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchContributors", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults}, callback, asyncState);
        }
        
        public ContributorSearchResponse EndSearchContributors(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContributorSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// Popularity-based video clip search. It shares the field selector, ordering and response
        /// type with SearchVideoClips.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.zenvirel.com", ResponseNamespace="http://ws.zenvirel.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public VideoClipSearchResponse SearchPopularVideoClips([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] PopularVideoClipQuery query, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] VideoClipFields expectedFields, VideoClipOrderByClause orderBy, int offset, int maxResults) {
            // Same five-element layout as every other paged search that has an ordering parameter.
            object[] results = this.Invoke("SearchPopularVideoClips", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults});
            return ((VideoClipSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSearchPopularVideoClips(PopularVideoClipQuery query, VideoClipFields expectedFields, VideoClipOrderByClause orderBy, int offset, int maxResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchPopularVideoClips", new object[] {
                        query,
                        expectedFields,
                        orderBy,
                        offset,
                        maxResults}, callback, asyncState);
        }
        
        public VideoClipSearchResponse EndSearchPopularVideoClips(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VideoClipSearchResponse)(results[0]));
        }
    }
    
    /// <summary>
    /// Has no members and sits in a separate XML namespace, so an instance is written as an empty
    /// element. The setRetailPriceService argument therefore carries only presence or nil, with no
    /// content.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://retailprice.webservices.zenvirel.com")]
    public class RetailPriceService {
    }
    
    /// <summary>
    /// Wraps one page of playlists together with a total count, so callers can page through results
    /// using offset and maxResults.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    public class PlaylistSearchResponse {
        
        /// <summary>
        /// The page of results, as "item" children under a nullable wrapper. A nil wrapper
        /// deserializes to null rather than an empty array.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Playlist[] playlists;
        
        /// <summary>
        /// An int cannot be null, so totalResultsSpecified records whether the element was present.
        /// The serializer writes totalResults only when the flag is true, and sets the flag when it
        /// reads the element. A response without the element leaves totalResults at 0 with the flag
        /// false, which tells the caller the total is unknown rather than zero.
        /// </summary>
        public int totalResults;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalResultsSpecified;
    }
    
    /// <summary>
    /// Base of every content type. Each XmlInclude tells the serializer about one derived class, so
    /// a field declared as Content can be written and read back as the actual subtype through an
    /// xsi:type marker. A new subclass has to be added here or it cannot be serialized through a
    /// Content-typed member.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Playlist))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VideoClip))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Track))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PurchaseableContent))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TextFragment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Contributor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Album))]
    public class Content {
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// deserializing.
        /// </summary>
        public Content() {
        }
    }
    
    /// <summary>
    /// All members are public fields, because XmlSerializer maps only public fields and properties.
    /// Strings are nullable elements, and value-type fields are paired with Specified flags.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    public class Playlist : Content {
        
        /// <summary>
        /// When allowExplicitSpecified is false, the element is left out of requests, and after
        /// reading it tells the caller the response had no value, as opposed to an explicit false.
        /// </summary>
        public bool allowExplicit;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowExplicitSpecified;
        
        /// <summary>
        /// IsNullable makes a null string go out as an xsi:nil element instead of being omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string comment;
        
        /// <summary>
        /// Dates are kept as raw text with no parsing, so callers must interpret the format
        /// themselves.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string creationDate;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string genre;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string lastUpdatedDate;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name;
        
        /// <summary>
        /// The duration is also held as text; this class applies no numeric conversion.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string playlistDuration;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string playlistGuid;
        
        /// <summary>
        /// Without playlistTypeSpecified set to true, the enum is not written, even when it holds a
        /// non-default value.
        /// </summary>
        public PlaylistType playlistType;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool playlistTypeSpecified;
        
        /// <summary>
        /// As with the other flags, ranking 0 with rankingSpecified false means no ranking was
        /// supplied, not a rank of zero.
        /// </summary>
        public int ranking;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rankingSpecified;
        
        /// <summary>
        /// Kept as its own element and not derived from tracks, so it can differ from
        /// tracks.Length, for example when the field selector leaves tracks out.
        /// </summary>
        public int trackCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trackCountSpecified;
        
        /// <summary>
        /// Each track is an "item" child. Track derives from PurchaseableContent, so the Content
        /// and PurchaseableContent includes let its type be resolved.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Track[] tracks;
    }
    
    /// <summary>
    /// Middle layer between Content and the sellable types. It lists its own subclasses with
    /// XmlInclude, so fields declared as PurchaseableContent can also carry a subtype.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VideoClip))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Track))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Album))]
    public class PurchaseableContent : Content {
        
        /// <summary>
        /// Nullable element: null is written as nil, and a nil element reads back as null. All
        /// three subclasses inherit this field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Price price;
    }
}
