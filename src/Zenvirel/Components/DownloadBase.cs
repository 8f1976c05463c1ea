using System;

namespace Zenvirel.Components {
	/// <summary>
	/// Base of the downloadable items. Keeps the latest state, progress and error that the
	/// DownloadTask reported, so whoever started the download can read how it went.
	/// </summary>
	public abstract class DownloadBase : IDownloadable {
		private string downloadDirectory_;
		private DownloadState state_;
		private uint progress_;
		private Exception error_;

		public string DownloadDirectory {
			get { return downloadDirectory_; }
			set { downloadDirectory_ = value; }
		}

		public DownloadState State {
			get { return state_; }
		}

		public uint Progress {
			get { return progress_; }
		}

		public Exception Error {
			get { return error_; }
		}

		public abstract string GetSource();

		public abstract string GetDestination();

		/// <summary>
		/// Leaves the transferred file as it is.
		/// </summary>
		public virtual void Process(ref string filePath, IDownloadControl downloadControl) {
		}

		public abstract void Complete(ref string filePath);

		public virtual void OnStateChanged(DownloadState state) {
			state_ = state;
		}

		public virtual void OnProgress(uint progress) {
			progress_ = progress;
		}

		public virtual void OnError(Exception error, int hresult) {
			error_ = error;
		}
	}
}
