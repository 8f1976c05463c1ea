/*
 * Runs one download of an IDownloadable through the states Locating, Connecting, Transfering,
 * Processing, Completing and Completed, and reports each state change and each progress step back
 * to the item. Execute holds a lock for the whole run. Cancel sets a flag, which EnsureNotStopped
 * turns into a private exception between steps; Execute catches it and sets Stopped. Transfer
 * reopens any partial file and moves back 1024 bytes from its end. TransferBits requests the rest
 * from that offset and starts over from byte 0 unless the server answers with partial content.
 */
using System;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
using log4net;
using Zenvirel.Utilities;
using Zenvirel.Concurrency;

namespace Zenvirel.Components {
    
    /// <summary>
    /// Handles the actual downloading operation in a multi-threaded performant manner.
    /// </summary>
    public class DownloadTask : ITask, IDownloadControl {
        /// <summary>
        /// Supplies the source and destination, does the processing and completion steps, and
        /// receives every state, progress and error callback.
        /// </summary>
        private IDownloadable downloadableItem_;

        private DownloadState state_;
        /// <summary>
        /// Set once by Cancel and never reset, so a cancelled task cannot be run again.
        /// </summary>
        private bool cancelled_ = false;

        /// <summary>
        /// Execute holds this for its whole run, so Cancel waits on it until Execute has returned.
        /// </summary>
        private object executionSyncObject_ = new object();
        protected static log4net.ILog log_ = LogManager.GetLogger("DownloadManager");

        private readonly DateTime timeStamp_ = DateTime.Now;
        
        #region Constructors        
       
        /// <summary>
        /// Setting Pending through the property notifies the item only if Pending differs from the
        /// field's default value.
        /// </summary>
        public DownloadTask(Uri uri) {
            downloadableItem_ = new SimpleDownload(uri);
			State = DownloadState.Pending;
		}

        // -----------------------------------------------------------------
		public DownloadTask(IDownloadable downloadableItem) {
			downloadableItem_ = downloadableItem;
			State = DownloadState.Pending;
		}
        #endregion Constructors
        
        // -----------------------------------------------------------------
        #region Properties
        
		/// <summary>
		/// Creates a string representation of the transaction.
		/// </summary>
		public override string ToString() {
			// Gives, for example, "Task[14:05, <item text>]", with the creation time from
			// timeStamp_.
			return "Task["
				+ timeStamp_.ToShortTimeString()
				+ ", " + downloadableItem_.ToString() + "]";
		}

        // -----------------------------------------------------------------
        public IDownloadable DownloadableItem {
            get { return downloadableItem_; }
        }

        // -----------------------------------------------------------------
        public DownloadState State {
            get {
                return state_;
            }
            
            set {
                // Assigning the current state again sends no second OnStateChanged, for example
                // when Cancel sets Stopped after Execute already has.
                if( state_ != value ) {
                    state_ = value;
                    downloadableItem_.OnStateChanged( state_ );
				}
            }
        }

        // -----------------------------------------------------------------
        uint Progress {
            // Write-only: the percentage is passed to the item and not kept.
            set {
                downloadableItem_.OnProgress( value );
            }
        }

        public bool DownloadCancelled {
           get { return cancelled_; }
        }
        #endregion Properties
        
        // -----------------------------------------------------------------
        #region Execution Loop
        
		/// <summary>
		/// Performs the actual downloading.
		/// </summary>
		public void Execute() {
			lock(executionSyncObject_) {
				try {
                    // A task cancelled before it starts stops here without sending any request.
                    EnsureNotStopped();

                    log_.Info("Download started.");

					State = DownloadState.Locating;

					// A malformed source string throws here and goes through the general catch, so
					// the task ends as Failed.
					Uri sourceUri = new Uri( downloadableItem_.GetSource() );
					string destinationPath = downloadableItem_.GetDestination();

                    Transfer( sourceUri, destinationPath );
					EnsureNotStopped();

					State = DownloadState.Processing;
					// Process may replace destinationPath through ref. It gets this task as
					// IDownloadControl, so it can read DownloadCancelled.
					downloadableItem_.Process( ref destinationPath,  this );
					EnsureNotStopped();

					State = DownloadState.Completing;
					// Complete may also replace the path; SimpleDownload moves the .tmp file and
					// returns the final path.
					downloadableItem_.Complete( ref destinationPath );
					// Sends 100 even when the length was unknown and no progress was reported
					// during the transfer.
					Progress = 100;

                    log_.Info("Download completed: "
                        + ToString()
						+ " downloaded to \""
						+ destinationPath
						+ "\"" );

					State = DownloadState.Completed;
				}
				catch( DownloadStoppedException ) {
                    log_.Info("Download stopped.");
					State = DownloadState.Stopped;
				}
				catch( Exception e ) {
					log_.Error( "Download failed: " + ToString(), e );
                    
					State = DownloadState.Failed;

					// When the item is present, it receives the exception together with the
					// HRESULT that Marshal.GetHRForException gives for it.
					if( downloadableItem_ != null ) {
						int hResult = Marshal.GetHRForException( e );
                        downloadableItem_.OnError( e, hResult);
					}
				}
			}
		}

        #endregion Execution Loop

        // -----------------------------------------------------------------
        /// <summary>
        /// Cancels the current download process.
        /// </summary>
        public void Cancel() {
            // A second Cancel neither logs nor waits.
            if( cancelled_ ) {
                return;
            }
            log_.Info( "Cancelling download: " + ToString() );

            // The flag is set before the lock is taken, so the running Execute throws at its next
            // check and releases the lock.
            cancelled_ = true;

            // wait until Execute() has exited.
            lock(executionSyncObject_) {
                // Runs after Execute has exited: Completed stays, and any other state, Failed
                // included, becomes Stopped.
                if( State != DownloadState.Completed) {
                    State = DownloadState.Stopped;
                }
            }
        }
    
        // -----------------------------------------------------------------
        #region Downloading
		void Transfer( Uri source, string destination) {
			log_.Debug( ">> Transfer(" + source.AbsoluteUri + ", " + destination + ")" );

			if(File.Exists( destination) ) {
				log_.Warn("Destination file already exists. "
					+ "Resuming paused download. "
					+ "destination=" + destination);
			}

            // OpenOrCreate keeps the bytes already on disk, and FileShare.None stops any other
            // opening while the transfer writes.
            using( Stream output = new FileStream( destination,
                FileMode.OpenOrCreate, FileAccess.Write, FileShare.None ) )
            {
                // Rewrites the last 1 KiB of a partial file. For example, a 5000-byte file resumes
                // at offset 3976, and a file under 1024 bytes restarts at 0.
                if( output.Length >= 1024) {
				    output.Seek(-1024, SeekOrigin.End);
                }
				uint offset = (uint)output.Position;
                TransferBits( this, source, offset, output);
			}

			log_.Debug( "<< Transfer(" + source.AbsoluteUri + ", " + destination + ")" );
		}

        // -----------------------------------------------------------------
		static void TransferBits( DownloadTask task, Uri uri,
			uint offset, Stream output) {

			int contentLength = 0;
			uint transfered    = 0;
            task.EnsureNotStopped();
            task.State = DownloadState.Connecting;

            log_.Debug( "Creating download request. offset=" + offset
                + " uri=" + uri.AbsoluteUri);
			// The scheme picks the request type. Only HTTP requests get the Range header,
			// connection limit and keep-alive settings.
			WebRequest webRequest = WebRequest.Create( uri );
			if( webRequest is HttpWebRequest) {
				HttpWebRequest httpRequest = (HttpWebRequest)webRequest;
				httpRequest.Method = "GET";
                log_.Debug( "Adding range to download request. offset=" + offset
                    + " uri=" + uri.AbsoluteUri);
				httpRequest.AddRange((int)offset);
                // ConnectionLimit applies to the ServicePoint for this host; KeepAlive false
                // closes the connection after the response.
                httpRequest.ServicePoint.ConnectionLimit = 10;
                httpRequest.KeepAlive = false;
			}

            task.EnsureNotStopped();
            log_.Debug( "Waiting for download response. uri=" + uri.AbsoluteUri);
            // An error status or a network failure throws here and is caught in Execute as Failed.
            using( WebResponse webResponse = webRequest.GetResponse()) {

                // Only a partial content answer continues at the offset. Any other answer holds
                // the whole file, which is then written from the start.
                if( offset > 0 && !( webResponse is HttpWebResponse
                    && ((HttpWebResponse)webResponse).StatusCode == HttpStatusCode.PartialContent ) ) {
                    // Truncating moves the stream position back to 0 as well, so the full body is
                    // written from the start.
                    output.SetLength( 0 );
                    offset = 0;
                }

                // content length reported by the HttpWebResponse will
                // be negative because of due to lack of a cotnent-length header.
                // attempt to get the size from the download overhead file.
                // A partial answer's length counts only the bytes after the offset.
                contentLength = webResponse.ContentLength == -1 ? -1 : (int)( webResponse.ContentLength + offset );

                task.EnsureNotStopped();
                task.State = DownloadState.Transfering;

                // The fallback runs only when the server sent no length. Without the header the
                // length stays -1, and no progress is reported until Execute sends 100.
                if (contentLength == -1 && webResponse is HttpWebResponse)
                {
                    HttpWebResponse res = (HttpWebResponse) webResponse;
                    string integrityHeader = res.Headers["X-ZenviRel-IntegrityCheck"];
                    if (integrityHeader != null)
                    {
                        // length is the musicfile length plus the small text files length
                        string[] parts = integrityHeader.Split(';');
                        // The value "1000;24" gives 1024. A value with fewer than two parts, or
                        // with parts that are not numbers, throws, and the task fails.
                        contentLength = Int32.Parse(parts[0]) + Int32.Parse(parts[1]);

                        log_.Debug("Estimated download size = " + contentLength );
                        log_.Debug("X-ZenviRel-IntegrityCheck = " + integrityHeader);

                    }
                }
                
                log_.Debug("download contentLength = " + contentLength);

                using (Stream input = webResponse.GetResponseStream()) {

                    log_.Debug( "Download response received. Reading stream ... ");
                        
                    // Holds the last percentage sent, so each value is reported once.
                    uint progress = 0;
					byte[] buffer = new byte[32*1024];
					int size = 0;
					// Read returns 0 only at the end of the stream.
					while( ( size = input.Read(buffer, 0, buffer.Length) ) != 0 ) {

                        // copy contents to the destination file
                        output.Write(buffer, 0, size);

						// Counts only the bytes of this response. The offset is added back when
						// the percentage is computed.
						transfered += (uint)size;
						if( contentLength > 0 ) {
							// With offset 3976, contentLength 10000 and 1024 bytes read, the
							// result is 5000*100/10000 = 50. Widening to ulong before multiplying
							// by 100 keeps the product from overflowing.
							uint newProgress = (uint)( (ulong)( transfered + offset ) * 100 / (uint)contentLength );
							// An estimated length from the header can be smaller than the real
							// body, so values above 100 are dropped.
							if( newProgress > progress && newProgress <= 100) {
								progress = newProgress;
                                
                                // Cancellation is checked here once per percentage step, before
                                // the step is reported.
                                task.EnsureNotStopped( );
								task.Progress = newProgress;

								log_.Debug("Download progress:"
									+ newProgress + "%,  transfered:" + transfered + ", from:" + uri.AbsoluteUri );
							}
						}
					}
                }
            }
			log_.Debug( "Download transfer completed.");
		}

        #endregion Downloading

        /// <summary>
        /// Only EnsureNotStopped throws it, and only Execute catches it, to end the run as Stopped.
        /// </summary>
        private class DownloadStoppedException : Exception {

        }

        private void EnsureNotStopped() {
            if( cancelled_ ) {
                throw new DownloadStoppedException();
            }
        }
    }
}
