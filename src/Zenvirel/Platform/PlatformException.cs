using System;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;

namespace Zenvirel.Platform
{
	/// <summary>
	/// A platform failure. HResult is the PlatformError code, so COM callers receive it.
	/// </summary>
	[Guid("F02423AE-D9D6-4F83-B924-628D507C5571"), ComVisible(true)]
	public class PlatformException : Exception
	{
		private PlatformError errorCode_;

		public PlatformException(PlatformError errorCode)
			: this(errorCode, errorCode.ToString(), null)
		{
		}

		/// <summary>
		/// A service fault: the fault code's local name is the PlatformError name, and any other
		/// code is a server error.
		/// </summary>
		public PlatformException(SoapException soapException)
			: this(ErrorFromFaultCode(soapException.Code.Name), soapException.Message, soapException)
		{
		}

		private PlatformException(PlatformError errorCode, string message, Exception innerException)
			: base(message, innerException)
		{
			errorCode_ = errorCode;
			HResult = (int)errorCode;
		}

		public PlatformError ErrorCode
		{
			get { return errorCode_; }
		}

		private static PlatformError ErrorFromFaultCode(string faultCode)
		{
			if(Enum.IsDefined(typeof(PlatformError), faultCode))
			{
				return (PlatformError)Enum.Parse(typeof(PlatformError), faultCode);
			}
			return PlatformError.E_SERVER_ERROR;
		}
	}
}
