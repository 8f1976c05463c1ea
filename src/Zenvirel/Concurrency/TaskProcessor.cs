using System;
using System.Threading;
using System.Collections;
using System.Reflection;

using log4net;

namespace Zenvirel.Concurrency
{
	/// <summary>
	/// Delegate that will be called on each element of the TaskProcessor queue.
	/// </summary>
	public delegate void ProcessTaskDelegate(object item);

	/// <summary>
	/// Provides queue processing by creating each thread to process element from the queue.
	/// </summary>
	/// <remarks>
	/// Each data element should be processable without any dependency on
	/// the other elements (be atomic). However TaskProcessor guarantee serial
	/// (queue-based) consumption, threads that process queue elements can be
	/// aborted in any order.
	/// </remarks>
	public class TaskProcessor
	{
        private static readonly TimeSpan timeToWaitForThreads_ = TimeSpan.FromSeconds(7);
		private static ILog log_ = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		// Only public properties of monitor thread and task thread may change
		private const ThreadPriority monitorThreadPriority_ = ThreadPriority.BelowNormal;
		private const ThreadPriority taskThreadPriority_ = ThreadPriority.BelowNormal;
		private const ApartmentState taskThreadApartmentState_ = ApartmentState.STA;

		private ProducerConsumerQueue taskQueue_;
		private ProcessTaskDelegate processingFunc_;
		private Hashtable threadDataTable_ = new Hashtable();
		private object syncObject_ = new object();    // For synchronization with monitor thread
		private Thread monitorThread_;
		private bool stopMonitor_ = false;
		private uint maxThreads_ = 1;         // Never ever made it more than 1. It streams

		private string name_;

		/// <summary>
		/// Creates TaskProcessor, with unlimited capacity.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="processTask"></param>
		public TaskProcessor(string name, ProcessTaskDelegate processTask)
			: this(name, processTask, uint.MaxValue)
		{
		}

		/// <summary>
		/// Creates TaskProcessor.
		/// </summary>
		/// <param name="processTask"></param>
        /// <param name="storageCapacity"></param>
        /// <param name="name"></param>
		public TaskProcessor(string name, ProcessTaskDelegate processTask, uint storageCapacity)
		{
			processingFunc_ = processTask;

			taskQueue_ = new ProducerConsumerQueue(storageCapacity);

			name_ = name;
		}

		/// <summary>
		/// Number of unprocessed elements in the queue.
		/// </summary>
		public uint Length
		{
			get
			{
				return taskQueue_.Length;
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of threads per agent.
		/// </summary>
		public uint MaxThreads
		{
			get
			{
				lock (syncObject_)
				{
					return maxThreads_;
				}
			}

			set
			{
				lock (syncObject_)
				{
					maxThreads_ = value;

					// Notify monitor thread in case it was waiting for handling of one of threads to complete
					Monitor.PulseAll(syncObject_);
				}
			}
		}

		/// <summary>
		/// Adds one element to the queue.
		/// </summary>
		/// <param name="item"></param>
		public void Schedule(object item)
		{
			taskQueue_.Enqueue(item);
		}

		/// <summary>
		/// Removes all elements from the queue.
		/// </summary>
		public void Clear()
		{
			taskQueue_.Clear();
		}

		/// <summary>
		/// Start processing all enqueued and incoming elements.
		/// </summary>
		public void Start()
		{
			log_.Debug(">>> Start()");

			try
			{
				if (monitorThread_ != null)
					return;         // Already running

				// Re-enables the queue after a previous Stop() aborted it; without this, Dequeue
				// would keep returning null and the new monitor thread would exit at once.
				taskQueue_.Abort(false);
				stopMonitor_ = false;

				monitorThread_ = new Thread(RunMonitorThread);
				monitorThread_.Name = name_;
				monitorThread_.IsBackground = true;
				monitorThread_.Priority = monitorThreadPriority_;
				monitorThread_.Start();
			}
			catch (Exception e)
			{
				log_.Error("Start() failed.", e);
				throw;
			}
			finally
			{
				log_.Debug("<<< Start()");
			}
		}

		/// <summary>
		/// Stops all threads that are in process.
		/// </summary>
		public void Stop()
		{
			log_.Debug(">>> Stop()");

			DateTime start = DateTime.Now;
			try
			{
				lock (syncObject_)
				{
					stopMonitor_ = true;
					Monitor.PulseAll(syncObject_);
				}

				// Aborting the queue releases the monitor if it is blocked in Dequeue, which the
				// pulse above cannot reach; Dequeue then returns null.
				taskQueue_.Abort(true);

				if (monitorThread_ != null)
				{
					// All joins share one budget of timeToWaitForThreads_ measured from the start
					// of Stop(), so the whole stop takes about 7 seconds at most before threads
					// are aborted. For example, if the monitor takes 2 s to join, workers share
					// the remaining 5 s.
					TimeSpan timeSpent = DateTime.Now - start;
					if (timeSpent <= timeToWaitForThreads_ && monitorThread_.Join(timeToWaitForThreads_ - timeSpent))
					{
						// Normal stop
					}
					else
					{
						monitorThread_.Abort();
						log_.Warn("Monitor thread (" +
							monitorThread_.Name + ") was aborted because it didn't join after " +
							timeSpent.TotalMilliseconds + "ms.");
						// Waits for the abort to finish so a later Start() cannot run beside a
						// monitor that is still unwinding.
						monitorThread_.Join();    // Otherwise we can be trying to stop already running monitor
					}
					monitorThread_ = null;
				}

				// Threads are copied out under the lock and joined outside it, because finishing
				// workers must take syncObject_ in their finally block to remove themselves.
				ArrayList threadList = new ArrayList();
				lock (syncObject_)
				{
					foreach (DictionaryEntry entry in threadDataTable_)
					{
						threadList.Add(entry.Key);

						// Cancel data element if task can be cancelled
						object dataObject = entry.Value;
						if (dataObject is ITask)
						{
							ITask task = (ITask)dataObject;
							// Cancel runs while syncObject_ is held, so an ITask.Cancel
							// implementation must not wait on this processor.
							task.Cancel();
						}
					}
				}

				foreach (Thread thread in threadList)
				{
					TimeSpan timeSpent = DateTime.Now - start;
					if (timeSpent <= timeToWaitForThreads_ && thread.Join(timeToWaitForThreads_ - timeSpent))
					{
						// Normal stop
					}
					else
					{
						thread.Abort();
						log_.Warn("Worker thread (" +
							thread.Name + ") was aborted because it didn't join after " +
							timeSpent.TotalMilliseconds + "ms.");
						thread.Join();    // Otherwise we can be trying to stop already running worker
					}
				}
			}
			catch (Exception e)
			{
				log_.Error("Stop() failed.", e);
				throw;
			}
			finally
			{
				log_.Debug("<<< Stop()");
			}
		}

		/// <summary>
		/// Both an ITask's Execute and processingFunc_ run for the same item, in that order; if
		/// Execute throws, processingFunc_ is skipped.
		/// </summary>
		protected virtual void Process(object item)
		{
			// Execute the item if it supports it
			if (item is ITask)
			{
				ITask task = (ITask)item;
				task.Execute();
			}
			if (processingFunc_ != null)
			{
				processingFunc_(item);
			}
		}

		// Thread that dispatch elements for processing
		private void RunMonitorThread()
		{
			log_.Debug("Monitor thread has started.");
			try
			{
				while (true)
				{
					// Wait until there is an available tread and monitor was not requested to stop
					lock (syncObject_)
					{
						// MaxThreads is read through its property; the lock is re-entrant, so this
						// is allowed. Setting MaxThreads pulses this wait so a raised limit takes
						// effect right away.
						while (!stopMonitor_ && threadDataTable_.Count >= MaxThreads)
						{
							Monitor.Wait(syncObject_);
						}

						if (stopMonitor_)
							break;
					}

					// Get one task
					object dataObject = taskQueue_.Dequeue();

					// A null item means the queue was aborted, so null must never be scheduled as
					// real work; it would stop the monitor.
					if (dataObject == null)
						return;       // Task queue was aborted

					// Start thread
					lock (syncObject_)
					{
						Thread newThread = new Thread(RunTaskThread);
						// The item is stored before Start() so the new thread always finds its
						// data; the lock also stops RunTaskThread from reading the table before
						// this entry exists.
						threadDataTable_[newThread] = dataObject;
						// dataObject.ToString() becomes part of the thread name.
						newThread.Name = name_ + "-" + dataObject.ToString();
						newThread.IsBackground = true;
						newThread.Priority = taskThreadPriority_;
						// Worker threads use a single-threaded apartment, as COM components called
						// from Process may require.
						newThread.ApartmentState = taskThreadApartmentState_;
						newThread.Start();
					}
				}
			}
			catch (Exception e)
			{
				log_.Error("Monitor thread is finishing due to an error.", e);
			}
			finally
			{
				log_.Debug("Monitor thread has finished.");
			}
		}

		// This method will be called by most threads automatically when they have completed their work
		private void RunTaskThread()
		{
			log_.Debug("Worker thread has started.");
			object dataObject = null;
			try
			{
				lock (syncObject_)
				{
					dataObject = threadDataTable_[Thread.CurrentThread];
				}

				Process(dataObject);
			}
			catch (Exception e)
			{
				log_.Error("Worker thread is finishing due to an error during processing.", e);
			}
			finally
			{
				// Always removes the entry and pulses, even after a failed Process, so the
				// monitor's free-slot count stays correct.
				lock (syncObject_)
				{
					threadDataTable_.Remove(Thread.CurrentThread);
					Monitor.PulseAll(syncObject_);  // Notify monitor that a slot is now free
                    log_.Debug("Worker thread has finished.");
				}
			}
		}
	}
}
