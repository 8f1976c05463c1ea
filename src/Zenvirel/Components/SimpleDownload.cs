using System;
using System.IO;

using Zenvirel.Utilities;

namespace Zenvirel.Components {
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("A2D3756C-4DD1-4f7c-8622-E47C8DA7D28A")]
	public class SimpleDownload : DownloadBase, ISimpleDownload, IDownloadable {
        private Uri uri_;
		
		// --------------------------------------------------------------------
		public SimpleDownload(Uri uri) {
			uri_ = uri;
		}

		// --------------------------------------------------------------------
		public SimpleDownload() {
		}

		public string Title {
			get {
				return FileUtils.GetFileNameFromUri( uri_ );
			}
		}

        
		/// <summary>
		/// Gets the source address.
		/// </summary>
		public override string GetSource() {
			return uri_.AbsoluteUri;
		}

		public override string GetDestination() {
			// Downloading goes to a ".tmp" name beside the final file, so an unfinished file is
			// never taken for a finished one.
			return Path.Combine( DownloadDirectory, FileUtils.GetFileNameFromUri( uri_ ) ) + ".tmp";
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Moves the transfered file to its deployment location.
		/// </summary>
		public override void Complete(ref string filePath) {
			// A deployed file with the same name is replaced.
			string deploymentPath = GetDeploymentLocation();
			FileUtils.MoveFile( filePath, deploymentPath );

			filePath = deploymentPath;
		}
	
		/// <summary>
		/// Gets the final deployment location to which the file
		/// is to be moved after completed downloaded.
		/// </summary>
		public string GetDeploymentLocation() {
			return Path.Combine( DownloadDirectory, FileUtils.GetFileNameFromUri( uri_ ) );
		}

        public string Url {
            get { return uri_.AbsoluteUri; }
            set { uri_ = new Uri(value); }
        }
	}
}
