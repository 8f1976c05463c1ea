// A short client of the library, as a music client uses it: it creates an account, signs in,
// gets a track's sample location, downloads it and signs out.
using System;
using System.Threading;
using Zenvirel.Components;
using Zenvirel.Concurrency;
using Zenvirel.Platform;
using Zenvirel.Platform.EcommStub;
using Zenvirel.Utilities;

namespace Zenvirel.Example
{
	public static class Program
	{
		/// <summary>
		/// Returns 2 for a wrong argument count, 1 when sign-in fails or the download ends other
		/// than Completed, and 0 when the file downloaded.
		/// </summary>
		public static int Main(string[] args)
		{
			if(args.Length != 4)
			{
				Console.Error.WriteLine("Usage: Example.exe <user> <password> <track mnetId> <download folder>");
				return 2;
			}
			string userName = args[0];
			string password = args[1];
			string mnetId = args[2];
			string downloadDirectory = args[3];

			string token;
			EcommStub ecomm = new EcommStub();
			try
			{
				ecomm.CreateUser("RT", userName, password, true);
			}
			catch(ApplicationException e)
			{
				// The user is there from an earlier run, and signs in below.
				Console.WriteLine(e.Message);
			}
			// Runs whether or not creating the user succeeded; an ApplicationException here ends
			// the run with 1 before any session exists.
			try
			{
				token = ecomm.GetAuthenticationToken("RT", userName, password);
			}
			catch(ApplicationException e)
			{
				Console.Error.WriteLine(e.Message);
				return 1;
			}

			UserSession session = new UserSession();
			session.Login(token);
			Console.WriteLine("Login state: " + session.LoginState);
			Console.WriteLine("Subscriber: " + session.IsSubscriber);

			string keyId;
			// The sample location is the URL downloaded below; keyId is only printed.
			string location = session.GetMediaLocation(mnetId, ContentAction.Sample, out keyId);
			Console.WriteLine("Sample location: " + location + " (key id " + keyId + ")");

			// Creates the folder before the download is told to write into it.
			FileUtils.EnsureDirectoryExists(downloadDirectory);
			SimpleDownload download = new SimpleDownload(new Uri(location));
			download.DownloadDirectory = downloadDirectory;
			TaskProcessor processor = new TaskProcessor("Downloads", null);
			processor.Start();
			processor.Schedule(new DownloadTask(download));
			// Polls every 100 ms until the download reaches Completed, Failed or Stopped; the loop
			// has no time limit.
			while(download.State != DownloadState.Completed && download.State != DownloadState.Failed
				&& download.State != DownloadState.Stopped)
			{
				Thread.Sleep(100);
			}
			// The processor is stopped only once the download has ended, and the location is
			// printed whatever the end state.
			processor.Stop();
			Console.WriteLine("Downloaded to: " + download.GetDeploymentLocation());
			Console.WriteLine("Download state: " + download.State);

			session.Logout();
			Console.WriteLine("Login state: " + session.LoginState);
			return download.State == DownloadState.Completed ? 0 : 1;
		}
	}
}
