// Stand-in for ZenviRel's servers: serves them on the HttpListener prefix given, with the media
// files of the folder given, until it is stopped.
using System;
using System.Threading;

namespace Zenvirel.Stubs.Backend
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if(args.Length != 2)
			{
				Console.Error.WriteLine("Usage: Backend.exe <prefix, such as http://127.0.0.1:18086/> <media folder>");
				return 2;
			}
			BackendServer server = new BackendServer(args[0], args[1]);
			server.Start();
			Console.WriteLine("Stand-in back end listening on " + args[0]);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
