/*
 * Extends the generated fulfillment proxy so that every SOAP exchange is traced to the
 * NetworkTrace logger without changing what is sent or received. GetWebRequest hands the framework
 * a WebRequestAdapter whose request stream is a LoggingStream. That stream copies written bytes
 * into a text buffer and, when the framework closes it after serializing the call, logs the buffer
 * as indented XML. GetWebResponse wraps each response in a WebResponseAdapter, which reads the
 * whole body, logs it, and returns an in-memory copy for the framework to deserialize. The request
 * is therefore logged when its stream closes, before any response is read.
 */
namespace Zenvirel.Platform
{
    using log4net;
    using Zenvirel.WebServices.Fulfillment;
    using System;
    using System.Text;
    using System.IO;
    using System.Net;
    using System.Xml;

    public class FulfillmentServiceEx : FulfillmentService
    {
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest request = base.GetWebRequest(uri);
            if (request is HttpWebRequest)
            {
                HttpWebRequest httpRequest = (HttpWebRequest)request;
                // Disables connection reuse, so each call opens its own connection and closes it
                // after the response.
                httpRequest.KeepAlive = false;
            }
            // Wrapping happens after KeepAlive is set on the real request, because the adapter
            // does not expose that property.
            return new WebRequestAdapter(request);
        }

        /// <summary>
        /// The adapter's GetResponse and EndGetResponse return unwrapped responses. These two
        /// overrides are where both the synchronous and asynchronous paths get their logging
        /// wrapper.
        /// </summary>
        protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
        {
            return new WebResponseAdapter(base.GetWebResponse(request, result));
        }

        protected override WebResponse GetWebResponse(WebRequest request)
        {
            return new WebResponseAdapter(base.GetWebResponse(request));
        }

        /// <summary>
        /// Write-through wrapper: writes go to the inner stream unchanged and are also kept as
        /// text, while reads, seeks and length calls only delegate and are not logged.
        /// </summary>
        class LoggingStream : Stream
        {
            private static ILog log_ = LogManager.GetLogger ("NetworkTrace");

            private Stream stream_;
            /// <summary>
            /// Holds the whole request body as text until Close, so memory grows with the request
            /// size.
            /// </summary>
            private StringBuilder text_ = new StringBuilder ();

            public LoggingStream (Stream stream)
            {
                stream_ = stream;
            }

            public override void Flush()
            {
                stream_.Flush();
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                return stream_.Seek(offset, origin);
            }

            public override void SetLength(long value)
            {
                stream_.SetLength(value);
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                return stream_.Read(buffer, offset, count);
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                // Each block is decoded on its own as UTF-8, and the raw bytes, not the decoded
                // text, are what reach the inner stream.
                string textBlock = Encoding.UTF8.GetString (buffer, offset, count);
                text_.Append (textBlock);

                stream_.Write(buffer, offset, count);
            }

            public override bool CanRead
            {
                get
                {
                    return stream_.CanRead;
                }
            }

            public override bool CanSeek
            {
                get
                {
                    return stream_.CanSeek;
                }
            }

            public override bool CanWrite
            {
                get
                {
                    return stream_.CanWrite;
                }
            }

            public override long Length
            {
                get
                {
                    return stream_.Length;
                }
            }

            public override long Position
            {
                get
                {
                    return stream_.Position;
                }
                set
                {
                    stream_.Position = value;
                }
            }

            public override void Close()
            {
                log_.Debug ("Sending request ...");
                // The inner stream is closed before the XML is parsed and formatted, so the
                // formatting work happens after the body has been handed over.
                stream_.Close ();

                XmlDocument document = new XmlDocument ();
                // With no resolver, LoadXml does not fetch any external DTD or entity that the
                // text names.
                document.XmlResolver = null;
                document.LoadXml (text_.ToString ());
                StringBuilder sb = new StringBuilder ();
                StringWriter sw = new StringWriter (sb);
                // Indented formatting changes only the logged copy; the bytes already written are
                // untouched.
                XmlTextWriter xmlWriter = new XmlTextWriter (sw);
                xmlWriter.Formatting = Formatting.Indented;
                document.Save (xmlWriter);

                log_.Debug ("REQUEST SENT:\n" + sb);
                // Empties the buffer once its text has been logged.
                text_.Length = 0;
            }
        }

        /// <summary>
        /// Forwards only the listed members to the wrapped request. Its one change is that the
        /// synchronous and asynchronous request streams come back wrapped in a LoggingStream.
        /// </summary>
        class WebRequestAdapter : WebRequest
        {
            private WebRequest request_;

            public WebRequestAdapter (WebRequest request)
            {
                request_ = request;
            }
            
            public override string Method
            {
                get
                {
                    return request_.Method;
                }
                set
                {
                    request_.Method = value;
                }
            }

            public override Uri RequestUri
            {
                get
                {
                    return request_.RequestUri;
                }
            }

            public override WebHeaderCollection Headers
            {
                get
                {
                    return request_.Headers;
                }
                set
                {
                    request_.Headers = value;
                }
            }

            public override long ContentLength
            {
                get
                {
                    return request_.ContentLength;
                }
                set
                {
                    request_.ContentLength = value;
                }
            }

            public override string ContentType
            {
                get
                {
                    return request_.ContentType;
                }
                set
                {
                    request_.ContentType = value;
                }
            }

            public override ICredentials Credentials
            {
                get
                {
                    return request_.Credentials;
                }
                set
                {
                    request_.Credentials = value;
                }
            }

            public override bool PreAuthenticate
            {
                get
                {
                    return request_.PreAuthenticate;
                }
                set
                {
                    request_.PreAuthenticate = value;
                }
            }

            public override Stream GetRequestStream()
            {
                return new LoggingStream(request_.GetRequestStream());
            }

            /// <summary>
            /// The asynchronous begin call needs no wrapping, because the stream only appears at
            /// EndGetRequestStream.
            /// </summary>
            public override IAsyncResult BeginGetRequestStream(AsyncCallback callback, object state)
            {
                return request_.BeginGetRequestStream(callback, state);
            }

            public override Stream EndGetRequestStream(IAsyncResult asyncResult)
            {
                return new LoggingStream(request_.EndGetRequestStream(asyncResult));
            }

            /// <summary>
            /// Returned unwrapped; FulfillmentServiceEx.GetWebResponse adds the response wrapper.
            /// </summary>
            public override WebResponse GetResponse()
            {
                return request_.GetResponse ();
            }


            public override IAsyncResult BeginGetResponse(AsyncCallback callback, object state)
            {
                return request_.BeginGetResponse(callback, state);
            }

            public override WebResponse EndGetResponse(IAsyncResult asyncResult)
            {
                return request_.EndGetResponse(asyncResult);
            }
        }

        /// <summary>
        /// Forwards metadata to the real response and replaces its body stream with a logged,
        /// buffered copy.
        /// </summary>
        class WebResponseAdapter : WebResponse
        {
            private static ILog log_ = LogManager.GetLogger ("NetworkTrace");
            private WebResponse response_;

            public WebResponseAdapter (WebResponse response)
            {
                response_ = response;
            }

            public override long ContentLength
            {
                get
                {
                    return response_.ContentLength;
                }
                set
                {
                    response_.ContentLength = value;
                }
            }

            public override string ContentType
            {
                get
                {
                    return response_.ContentType;
                }
                set
                {
                    response_.ContentType = value;
                }
            }

            /// <summary>
            /// Reads the network body to the end, so the response is fully downloaded before the
            /// caller can read any of it.
            /// </summary>
            public override Stream GetResponseStream()
            {
                log_.Debug ("Waiting for response ...");
                // The using block disposes the network stream, and the caller never sees it
                // because the returned stream holds its own copy.
                using (Stream stream = response_.GetResponseStream ())
                {
                    // The body is decoded as UTF-8 whatever charset the ContentType names.
                    StreamReader reader = new StreamReader (stream, System.Text.Encoding.UTF8);
                    string responseText = reader.ReadToEnd ();

                    XmlDocument document = new XmlDocument ();
                    document.XmlResolver = null;
                    try
                    {
                        // Parsing here serves only the log; a parse failure falls through to the
                        // catch and does not change the returned data.
                        document.LoadXml (responseText);
                        StringBuilder sb = new StringBuilder ();
                        StringWriter sw = new StringWriter (sb);
                        XmlTextWriter xmlWriter = new XmlTextWriter (sw);
                        xmlWriter.Formatting = Formatting.Indented;
                        document.Save (xmlWriter);

                        log_.Debug ("RESPONSE RECEIVED:\n" + sb);
                    }
                    catch (XmlException)
                    {
                        // A body that is not well-formed XML, such as an HTML error page, is logged
                        // as it came, and the caller still gets the response.
                        log_.Debug ("RESPONSE RECEIVED:\n" + responseText);
                    }
                    // The caller gets the same text re-encoded as UTF-8 bytes, positioned at the
                    // start.
                    return new MemoryStream(Encoding.UTF8.GetBytes(responseText));
                }
            }

            /// <summary>
            /// Closing the adapter closes the real response, releasing its connection.
            /// </summary>
            public override void Close()
            {
                response_.Close ();
            }

            public override Uri ResponseUri
            {
                get
                {
                    return response_.ResponseUri;
                }
            }

            public override WebHeaderCollection Headers
            {
                get
                {
                    return response_.Headers;
                }
            }
        }
    }
}
