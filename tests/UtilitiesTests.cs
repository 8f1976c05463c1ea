/*
 * Unit tests for the file and string helpers, for the bounded ProducerConsumerQueue with its
 * blocking and non-blocking calls and Abort, and for mapping SOAP fault codes to
 * PlatformException. The assembly attribute turns off parallel runs for every test class in the
 * assembly.
 */
using System;
using System.IO;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using Xunit;
using Zenvirel.Concurrency;
using Zenvirel.Platform;
using Zenvirel.Utilities;

// The back end, the registry and the DRM helper's licence store are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zenvirel.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void FileAndStringUtilities()
        {
            // The expected text maps ':' to '-', both slashes to ';', '?' to a space and '*' to
            // '#', with the spaces at both ends trimmed.
            Assert.Equal("a-b;c;d #e", FileUtils.PathEncode(" a:b/c\\d?*e?"));
            // Percent escapes in the URI are kept in the file name.
            Assert.Equal("a%20b.wma", FileUtils.GetFileNameFromUri(new Uri("http://127.0.0.1/media/a%20b.wma")));

            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string source = Path.Combine(directory, "source.txt");
            string target = Path.Combine(directory, "sub", "target.txt");
            FileUtils.EnsureDirectoryExists(Path.GetDirectoryName(target));
            File.WriteAllText(source, "new");
            File.WriteAllText(target, "old");
            // MoveFile replaces an existing target. Moving again after the source is gone throws
            // FileNotFoundException and leaves the target unchanged.
            FileUtils.MoveFile(source, target);
            Assert.False(File.Exists(source));
            Assert.Equal("new", File.ReadAllText(target));
            Assert.Throws<FileNotFoundException>(() => FileUtils.MoveFile(source, target));
            Assert.Equal("new", File.ReadAllText(target));
            string bare = "moved-" + Guid.NewGuid() + ".txt";
            // A bare file name as the target resolves against the current directory, so that file
            // is deleted on its own, apart from the temp directory.
            FileUtils.MoveFile(target, bare);
            Assert.Equal("new", File.ReadAllText(bare));
            File.Delete(bare);
            Directory.Delete(directory, true);

            // A cut keeps the limit minus 3 characters and appends "..."; at 3 only "..." remains,
            // below 3 the text is cut without dots, and text within the limit is unchanged.
            Assert.Equal("ab...", StringUtils.Truncate("abcdef", 5));
            Assert.Equal("...", StringUtils.Truncate("abcdef", 3));
            Assert.Equal("ab", StringUtils.Truncate("abcdef", 2));
            Assert.Equal("abc", StringUtils.Truncate("abc", 3));
            Assert.True(StringUtils.IsNullOrEmpty(""));
            Assert.False(StringUtils.IsNotEmpty(null));
        }

        [Fact]
        public void FullQueueBlocksEnqueueUntilDequeue()
        {
            ProducerConsumerQueue queue = new ProducerConsumerQueue(1);
            queue.Enqueue("first");
            Thread producer = new Thread(() => queue.Enqueue("second"));
            producer.Start();
            // With capacity 1, the second Enqueue must still be blocked after 300 ms and finish
            // only after Dequeue frees the slot.
            Assert.False(producer.Join(300));
            Assert.Equal("first", queue.Dequeue());
            Assert.True(producer.Join(5000));
            Assert.Equal("second", queue.Dequeue());
        }

        [Fact]
        public void TryEnqueueAndTryDequeueNeverBlock()
        {
            ProducerConsumerQueue queue = new ProducerConsumerQueue(1);
            object item;
            // The Try calls return false instead of waiting: TryDequeue on an empty queue gives a
            // null item, and TryEnqueue fails at capacity.
            Assert.False(queue.TryDequeue(out item));
            Assert.Null(item);
            Assert.True(queue.TryEnqueue("added"));
            Assert.False(queue.TryEnqueue("over capacity"));
            Assert.True(queue.TryDequeue(out item));
            Assert.Equal("added", item);
        }

        [Fact]
        public void AbortReleasesBlockedDequeueWithNull()
        {
            ProducerConsumerQueue queue = new ProducerConsumerQueue();
            object item = "not set";
            Thread consumer = new Thread(() => item = queue.Dequeue());
            consumer.Start();
            Assert.False(consumer.Join(300));
            // Abort(true) wakes the blocked Dequeue, which returns null; an Enqueue after that is
            // dropped, so Length stays 0.
            queue.Abort(true);
            Assert.True(consumer.Join(5000));
            Assert.Null(item);
            queue.Enqueue("dropped while aborted");
            Assert.Equal(0u, queue.Length);
        }

        [Fact]
        public void PlatformExceptionFromFaultCode()
        {
            SoapException known = new SoapException("no subscription",
                new XmlQualifiedName("E_NO_PAID_SUBSCRIPTION", "http://schemas.xmlsoap.org/soap/envelope/"));
            PlatformException e = new PlatformException(known);
            Assert.Equal(PlatformError.E_NO_PAID_SUBSCRIPTION, e.ErrorCode);
            Assert.Equal((int)PlatformError.E_NO_PAID_SUBSCRIPTION, e.HResult);
            Assert.Equal("no subscription", e.Message);
            Assert.Same(known, e.InnerException);

            PlatformException unknown = new PlatformException(new SoapException("boom", SoapException.ServerFaultCode));
            Assert.Equal(PlatformError.E_SERVER_ERROR, unknown.ErrorCode);
        }
    }
}
