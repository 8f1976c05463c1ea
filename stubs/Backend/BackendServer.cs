// Stand-in for ZenviRel's servers: one HttpListener that serves the configuration, e-commerce,
// fulfillment, community and discovery services and the content server's media files. Requests
// are decoded and responses encoded from the library's own proxy classes, so the wire format is
// the client's. State is kept in memory for the run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Zenvirel.Platform;

namespace Zenvirel.Stubs.Backend
{
	/// <summary>
	/// A refusal, sent as a SOAP fault whose fault code's local name is Code.
	/// </summary>
	public class FaultException : Exception
	{
		public FaultException(PlatformError error)
			: this(error.ToString(), error.ToString())
		{
		}

		public FaultException(string code, string message)
			: base(message)
		{
			Code = code;
		}

		public string Code { get; private set; }
	}

	public class BackendServer : IDisposable
	{
		private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
		private const string SoapEncoding = "http://schemas.xmlsoap.org/soap/encoding/";
		private const string FaultNamespace = "http://ws.zenvirel.com/faults";

		private static readonly Dictionary<string, XmlSerializer> serializers_ = new Dictionary<string, XmlSerializer>();
		private readonly HttpListener listener_ = new HttpListener();
		private readonly string mediaFolder_;
		private int requestCount_;
		private readonly Dictionary<string, KeyValuePair<Type, object>> services_ =
			new Dictionary<string, KeyValuePair<Type, object>>();

		public BackendServer(string prefix, string mediaFolder)
		{
			Prefix = prefix;
			mediaFolder_ = mediaFolder;
			State = new BackendState();
			listener_.Prefixes.Add(prefix);
			Add("/ConfigurationService", typeof(Zenvirel.WebServices.Configuration.ConfigurationService), new ConfigurationStandIn(prefix));
			Add("/AuthenticateService", typeof(Zenvirel.Platform.EcommStub.Authentication.AuthSOAPService), new AuthenticateStandIn(State));
			Add("/SubscriptionService", typeof(Zenvirel.Platform.EcommStub.Subscription.SubscriptionSOAPService), new SubscriptionStandIn(State));
			Add("/FulfillmentService", typeof(Zenvirel.WebServices.Fulfillment.FulfillmentService), new FulfillmentStandIn(State, prefix));
			Add("/CommunityService", typeof(Zenvirel.WebServices.Community.CommunityService), new CommunityStandIn(State));
			Add("/DiscoveryService", typeof(Zenvirel.WebServices.Discovery.DiscoveryService), new DiscoveryStandIn(State));
		}

		public string Prefix { get; private set; }

		public BackendState State { get; private set; }

		private void Add(string path, Type proxyType, object service)
		{
			services_[path] = new KeyValuePair<Type, object>(proxyType, service);
		}

		public void Start()
		{
			listener_.Start();
			Thread thread = new Thread(Listen);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Dispose()
		{
			listener_.Close();
		}

		private void Listen()
		{
			while(listener_.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener_.GetContext();
				}
				catch(Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(delegate { Handle(context); });
			}
		}

		/// <summary>
		/// The number of requests served so far.
		/// </summary>
		public int RequestCount
		{
			get { return requestCount_; }
		}

		private void Handle(HttpListenerContext context)
		{
			Interlocked.Increment(ref requestCount_);
			try
			{
				string path = context.Request.Url.AbsolutePath;
				KeyValuePair<Type, object> service;
				if(services_.TryGetValue(path, out service))
				{
					Soap(context, service.Key, service.Value);
				}
				else if(path.StartsWith("/media/"))
				{
					Media(context, path.Substring("/media/".Length));
				}
				else
				{
					context.Response.StatusCode = 404;
				}
			}
			catch(Exception e)
			{
				Console.Error.WriteLine(e);
				try
				{
					context.Response.StatusCode = 500;
				}
				catch(InvalidOperationException)
				{
					// The headers went out before the client hung up: there is no status to send.
				}
			}
			finally
			{
				context.Response.Close();
			}
		}

		/// <summary>
		/// The offset that the last media request's Range asked for.
		/// </summary>
		public long LastMediaOffset { get; private set; }

		/// <summary>
		/// A media file from the Range start asked for, chunked with no Content-Length and with the
		/// integrity header that gives its length, as the content server sends it.
		/// </summary>
		private void Media(HttpListenerContext context, string name)
		{
			string file = Path.Combine(mediaFolder_, Path.GetFileName(Uri.UnescapeDataString(name)));
			if(!File.Exists(file))
			{
				context.Response.StatusCode = 404;
				return;
			}
			string range = context.Request.Headers["Range"];
			long offset = range != null && range.StartsWith("bytes=") ? long.Parse(range.Substring(6).Split('-')[0]) : 0;
			LastMediaOffset = offset;
			using(FileStream stream = File.OpenRead(file))
			{
				context.Response.StatusCode = range != null ? 206 : 200;
				context.Response.SendChunked = true;
				context.Response.AddHeader("X-ZenviRel-IntegrityCheck", stream.Length + ";0");
				stream.Seek(offset, SeekOrigin.Begin);
				stream.CopyTo(context.Response.OutputStream);
			}
		}

		private void Soap(HttpListenerContext context, Type proxyType, object service)
		{
			XmlReader request = XmlReader.Create(context.Request.InputStream);
			request.ReadToFollowing("Body", SoapNamespace);
			request.Read();
			request.MoveToContent();
			MethodInfo method = proxyType.GetMethod(request.LocalName);
			object result;
			try
			{
				object[] arguments = (object[])Serializer(method, false).Deserialize(request,
					IsEncoded(method) ? SoapEncoding : null);
				lock(State)
				{
					result = service.GetType().GetMethod(method.Name).Invoke(service, arguments);
				}
			}
			catch(TargetInvocationException e)
			{
				FaultException fault = e.InnerException as FaultException;
				if(fault == null)
				{
					throw;
				}
				context.Response.StatusCode = 500;
				WriteEnvelope(context.Response, false, writer =>
				{
					writer.WriteStartElement("soap", "Fault", SoapNamespace);
					writer.WriteStartElement("faultcode", "");
					writer.WriteAttributeString("xmlns", "z", null, FaultNamespace);
					writer.WriteString("z:" + fault.Code);
					writer.WriteEndElement();
					writer.WriteElementString("faultstring", "", fault.Message);
					writer.WriteElementString("detail", "", "");
					writer.WriteEndElement();
				});
				return;
			}
			object[] values = method.ReturnType == typeof(void) ? new object[0] : new object[] { result };
			bool encoded = IsEncoded(method);
			WriteEnvelope(context.Response, encoded, writer =>
			{
				XmlSerializer serializer = Serializer(method, true);
				if(encoded)
				{
					serializer.Serialize(writer, values, null, SoapEncoding);
				}
				else
				{
					serializer.Serialize(writer, values);
				}
			});
		}

		private static void WriteEnvelope(HttpListenerResponse response, bool encoded, Action<XmlWriter> writeBody)
		{
			response.ContentType = "text/xml; charset=utf-8";
			MemoryStream buffer = new MemoryStream();
			using(XmlWriter writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
			{
				writer.WriteStartElement("soap", "Envelope", SoapNamespace);
				writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
				writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
				writer.WriteStartElement("soap", "Body", SoapNamespace);
				if(encoded)
				{
					writer.WriteAttributeString("soap", "encodingStyle", SoapNamespace, SoapEncoding);
				}
				writeBody(writer);
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			response.ContentLength64 = buffer.Length;
			buffer.WriteTo(response.OutputStream);
		}

		private static bool IsEncoded(MethodInfo method)
		{
			return method.IsDefined(typeof(SoapRpcMethodAttribute), false);
		}

		/// <summary>
		/// The serializer of a proxy method's request (its parameters) or response (its return
		/// value), built from the method's own attributes as the client builds it.
		/// </summary>
		private static XmlSerializer Serializer(MethodInfo method, bool response)
		{
			string key = method.DeclaringType.FullName + "." + method.Name + (response ? "Response" : "");
			lock(serializers_)
			{
				XmlSerializer serializer;
				if(!serializers_.TryGetValue(key, out serializer))
				{
					serializers_[key] = serializer = CreateSerializer(method, response);
				}
				return serializer;
			}
		}

		private static XmlSerializer CreateSerializer(MethodInfo method, bool response)
		{
			bool encoded = IsEncoded(method);
			string ns = encoded
				? (response ? Rpc(method).ResponseNamespace : Rpc(method).RequestNamespace)
				: (response ? Document(method).ResponseNamespace : Document(method).RequestNamespace);
			List<ParameterInfo> parameters = new List<ParameterInfo>();
			if(!response)
			{
				parameters.AddRange(method.GetParameters());
			}
			else if(method.ReturnType != typeof(void))
			{
				parameters.Add(method.ReturnParameter);
			}
			XmlReflectionMember[] members = new XmlReflectionMember[parameters.Count];
			for(int i = 0; i < members.Length; i++)
			{
				members[i] = new XmlReflectionMember();
				members[i].MemberName = response ? method.Name + "Result" : parameters[i].Name;
				members[i].MemberType = parameters[i].ParameterType;
				if(encoded)
				{
					members[i].SoapAttributes = new SoapAttributes(parameters[i]);
				}
				else
				{
					members[i].XmlAttributes = new XmlAttributes(parameters[i]);
				}
			}
			string name = response ? method.Name + "Response" : method.Name;
			XmlMembersMapping mapping = encoded
				? new SoapReflectionImporter().ImportMembersMapping(name, ns, members, true, true)
				: new XmlReflectionImporter().ImportMembersMapping(name, ns, members, true);
			return XmlSerializer.FromMappings(new XmlMapping[] { mapping })[0];
		}

		private static SoapRpcMethodAttribute Rpc(MethodInfo method)
		{
			return (SoapRpcMethodAttribute)method.GetCustomAttributes(typeof(SoapRpcMethodAttribute), false)[0];
		}

		private static SoapDocumentMethodAttribute Document(MethodInfo method)
		{
			return (SoapDocumentMethodAttribute)method.GetCustomAttributes(typeof(SoapDocumentMethodAttribute), false)[0];
		}
	}
}
