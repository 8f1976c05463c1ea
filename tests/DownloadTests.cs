/*
 * Runs real downloads through a TaskProcessor against the shared back end's media folder, then
 * checks the finished file, its ".tmp" partner, the reported progress and the task states. The
 * constructor gives each test its own target directory and a started processor, and Dispose stops
 * the processor and deletes the directory. MediaFile puts repeatable content where the server
 * serves it, NewDownload points a RecordingDownload at that file, and Download schedules the
 * download and polls until it ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using Zenvirel.Components;
using Zenvirel.Concurrency;

namespace Zenvirel.Tests
{
    [Collection("Backend")]
    public class DownloadTests : IDisposable
    {
        private readonly BackendFixture backend_;
        /// <summary>
        /// xUnit builds a new instance for each test, so the fresh Guid gives every test an empty
        /// directory of its own.
        /// </summary>
        private readonly string directory_ = Path.Combine(Path.GetTempPath(), "zenvirel-downloads-" + Guid.NewGuid());
        private readonly TaskProcessor processor_ = new TaskProcessor("downloads", null);

        public DownloadTests(BackendFixture backend)
        {
            backend_ = backend;
            Directory.CreateDirectory(directory_);
            processor_.Start();
        }

        public void Dispose()
        {
            processor_.Stop();
            Directory.Delete(directory_, true);
        }

        /// <summary>
        /// Keeps every progress value so the tests can check their order. When PausedAt5Percent is
        /// set, it holds the thread doing the transfer once progress reaches 5, until that task
        /// reports DownloadCancelled, so a cancel lands in the middle of the transfer instead of
        /// racing its completion. Reached tells the test that the hold has begun.
        /// </summary>
        private class RecordingDownload : SimpleDownload
        {
            public readonly List<uint> Progresses = new List<uint>();
            public readonly ManualResetEvent Reached = new ManualResetEvent(false);
            public DownloadTask PausedAt5Percent;

            public RecordingDownload(Uri uri) : base(uri)
            {
            }

            public override void OnProgress(uint progress)
            {
                base.OnProgress(progress);
                Progresses.Add(progress);
                if(PausedAt5Percent != null && progress >= 5)
                {
                    Reached.Set();
                    while(!PausedAt5Percent.DownloadCancelled)
                    {
                        Thread.Sleep(5);
                    }
                }
            }
        }

        private byte[] MediaFile(string name, int length)
        {
            byte[] content = new byte[length];
            // Seeding Random with the length makes the content the same for a given size; the
            // returned bytes are what the downloaded file must equal.
            new Random(length).NextBytes(content);
            File.WriteAllBytes(Path.Combine(backend_.MediaFolder, name), content);
            return content;
        }

        private RecordingDownload NewDownload(string name, string source = null)
        {
            RecordingDownload download = new RecordingDownload(new Uri((source ?? backend_.Server.Prefix + "media/") + name));
            download.DownloadDirectory = directory_;
            return download;
        }

        /// <summary>
        /// Schedules a new download and waits until it has finished.
        /// </summary>
        private RecordingDownload Download(string name, string source = null)
        {
            RecordingDownload download = NewDownload(name, source);
            processor_.Schedule(new DownloadTask(download));
            // Returns on Completed, Failed or Stopped, or after 30 seconds; on a timeout the
            // download comes back in its current state, so the caller's State assertion is what
            // fails.
            DateTime deadline = DateTime.Now.AddSeconds(30);
            while(download.State != DownloadState.Completed && download.State != DownloadState.Failed
                && download.State != DownloadState.Stopped && DateTime.Now < deadline)
            {
                Thread.Sleep(20);
            }
            return download;
        }

        [Fact]
        public void FileArrivesWithProgressFromTheIntegrityHeader()
        {
            // 300 * 1024 = 307200 bytes; progress must pass through at least one value below 100
            // and never go down.
            byte[] content = MediaFile("whole.wma", 300 * 1024);
            RecordingDownload download = Download("whole.wma");
            Assert.Equal(DownloadState.Completed, download.State);
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(directory_, "whole.wma")));
            Assert.False(File.Exists(Path.Combine(directory_, "whole.wma.tmp")));
            Assert.Equal(100u, download.Progress);
            Assert.Contains(download.Progresses, p => p < 100);
            Assert.Equal(download.Progresses.OrderBy(p => p), download.Progresses);
        }

        [Fact]
        public void PartialFileIsResumedBeforeItsEnd()
        {
            byte[] content = MediaFile("partial.wma", 200 * 1024);
            byte[] partial = content.Take(100000).ToArray();
            // The last 1024 of the 100000 kept bytes, positions 98976 to 99999, are zeroed, so the
            // finished file only matches if those bytes are fetched again.
            Array.Clear(partial, partial.Length - 1024, 1024);
            File.WriteAllBytes(Path.Combine(directory_, "partial.wma.tmp"), partial);

            RecordingDownload download = Download("partial.wma");
            Assert.Equal(DownloadState.Completed, download.State);
            // The server must be asked from 98976 rather than 100000, so the resume starts before
            // the end of the partial file.
            Assert.Equal(100000 - 1024, backend_.Server.LastMediaOffset);
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(directory_, "partial.wma")));

            // A source that answers a resume with the whole file: it replaces the partial one.
            File.WriteAllBytes(Path.Combine(directory_, "partial.wma.tmp"), partial);
            Assert.Equal(DownloadState.Completed, Download("partial.wma", "file://" + backend_.MediaFolder + "/").State);
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(directory_, "partial.wma")));
        }

        [Fact]
        public void FailedCancelledAndRestartedDownloads()
        {
            RecordingDownload missing = Download("missing.wma");
            Assert.Equal(DownloadState.Failed, missing.State);
            Assert.NotNull(missing.Error);

            MediaFile("cancelled.wma", 1000);
            RecordingDownload cancelled = NewDownload("cancelled.wma");
            DownloadTask task = new DownloadTask(cancelled);
            // Cancelled before it is scheduled and queued ahead of after.wma; once after.wma
            // completes, this download must be Stopped and must not have written a ".tmp" file.
            task.Cancel();
            processor_.Schedule(task);
            MediaFile("after.wma", 1000);
            Assert.Equal(DownloadState.Completed, Download("after.wma").State);
            Assert.Equal(DownloadState.Stopped, cancelled.State);
            Assert.False(File.Exists(Path.Combine(directory_, "cancelled.wma.tmp")));

            // Stop followed by Start must leave the processor able to run tasks, and the file
            // cancelled earlier must now download normally.
            processor_.Stop();
            processor_.Start();
            Assert.Equal(DownloadState.Completed, Download("cancelled.wma").State);

            // Cancelled in the middle of the transfer: the back end goes on serving.
            MediaFile("large.wma", 16 * 1024 * 1024);
            RecordingDownload large = NewDownload("large.wma");
            // This makes OnProgress hold at 5 percent of the 16 MiB file until this task is
            // cancelled; after Cancel releases the hold, the state must already read Stopped.
            large.PausedAt5Percent = task = new DownloadTask(large);
            processor_.Schedule(task);
            Assert.True(large.Reached.WaitOne(30000));
            task.Cancel();
            Assert.Equal(DownloadState.Stopped, large.State);
            Assert.Equal(DownloadState.Completed, Download("after.wma").State);
        }
    }
}
