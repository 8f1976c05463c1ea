using System.Collections;
using System.Threading;

namespace Zenvirel.Concurrency
{
	/// <summary>
	/// Provides a thread-safe consumer/producer queue implementation.
	/// Consumers will block until there is an item available in the queue.
	/// </summary>
	public class ProducerConsumerQueue
	{
		/// <summary>
		/// Provides a default queue capacity.
		/// </summary>
		public ProducerConsumerQueue() : this(uint.MaxValue) {
		}

		// -----------------------------------------------------------------
		public ProducerConsumerQueue( uint maxLength) {
			// Raising the limit wakes producers blocked in Enqueue.
			MaxLength = maxLength;
		}

		// -----------------------------------------------------------------
		public uint Length {
			get {
				uint result;
				lock( syncObject_) {
					result = (uint)queue_.Count;
				}
				return result;
			}
		}

		// -----------------------------------------------------------------
		public uint MaxLength {
			get {
				uint result;
				lock( syncObject_ ) {
					result = maxLength_;
				}
				return result;
			}

			set {
				lock( syncObject_ ) {
					maxLength_ = value;
					Monitor.PulseAll( syncObject_ );
				}
			}
		}

		// -----------------------------------------------------------------
		public void Clear() {
			lock( syncObject_ ) {
				queue_.Clear();
				Monitor.PulseAll( syncObject_ );
			}
		}

		// -----------------------------------------------------------------
		public void Abort(bool value) {
			// While abort is set, Enqueue silently drops items and Dequeue returns null, so null
			// items cannot be told from an abort.
			lock( syncObject_ ) {
				abortPending_ = value;
				Monitor.PulseAll( syncObject_ );
			}
		}

        // -----------------------------------------------------------------
		private object syncObject_ = new object();
		private Queue queue_       = new Queue();
		private uint maxLength_;
		private bool abortPending_ = false;

		// -----------------------------------------------------------------
		/// <summary>
		/// Adds an item to the queue.  Returns immediately.
		/// </summary>
		public void Enqueue( object item) {
			lock( syncObject_ ) {
				// The wait sits in a loop because PulseAll wakes every waiter and another thread
				// may have filled the queue first.
				while( ! abortPending_ && (uint)queue_.Count >= maxLength_) {
					Monitor.Wait( syncObject_ );
				}
				if( abortPending_ ) {
					return;
				}
				queue_.Enqueue( item );
				Monitor.PulseAll( syncObject_);
			}
		}

		// -----------------------------------------------------------------
		/// <summary>
		/// Takes an item from the queue.
		/// Blocks, if no item is available in the queue.
		/// </summary>
		public object Dequeue() {
			lock( syncObject_ ) {

				while( ! abortPending_ && queue_.Count == 0 ) {
					Monitor.Wait( syncObject_ );
				}
				if( abortPending_ ) {
					return null;
				}
				object result = queue_.Dequeue();
				// Waking all waiters lets producers blocked on a full queue go on.
				Monitor.PulseAll( syncObject_ );
				return result;
			}
		}

        // -----------------------------------------------------------------
		/// <summary>
		/// Adds an item in the queue. Returns immediately.
		/// </summary>
		/// <returns>True, if successfully added the queue. False, if the queue is full.</returns>
		public bool TryEnqueue(object item) {
			// Never blocks, and ignores the abort flag.
			lock( syncObject_ ) {
				if( queue_.Count >= maxLength_ ) {
					return false;
				}
				queue_.Enqueue( item );
				Monitor.PulseAll( syncObject_);
				return true;
			}
		}

		// -----------------------------------------------------------------
		/// <summary>
		/// Removes an item from the queue.  If the queue is empty,
		/// false is returned immediately.
		/// </summary>
		public bool TryDequeue( out object item ) {
			lock( syncObject_ ) {
				// Does not wait and does not check the abort flag.
				if( queue_.Count == 0 ) {
					item = null;
					return false;
				}
				item = queue_.Dequeue();
				Monitor.PulseAll( syncObject_ );
				return true;
			}
		}
    }
}
