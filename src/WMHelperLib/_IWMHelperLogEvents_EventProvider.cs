/*
 * Connects managed handlers to a COM object's log-message connection point. The constructor keeps
 * the container, and the first add asks it for the connection point and starts a list of sink
 * helpers. Each helper holds one handler and its own Advise cookie. Removing the last sink
 * releases the connection point and drops the list, so the next add starts again from Init. Add
 * and remove lock on the instance.
 */
namespace WMHelperLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Threading;

    [ComVisible(false)]
    internal sealed partial class _IWMHelperLogEvents_EventProvider : _IWMHelperLogEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs on the first add, and again after the last removal has cleared both fields. The
        /// interface id is built from the fixed 16-byte array.
        /// </summary>
        private void Init()
        {
            var interfaceId = new Guid(new byte[]{109, 197, 213, 122, 30, 26, 164, 72, 104, 222, 93, 82, 66, 173, 151, 45});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref interfaceId, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnLogMessage(_IWMHelperLogEvents_OnLogMessageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Each call makes its own sink, so a handler added twice needs two removals.
                var helper = new _IWMHelperLogEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is stored so remove can Unadvise exactly this sink. The helper joins
                // the list only after Advise returns.
                helper.m_dwCookie = cookie;
                helper.m_OnLogMessageDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnLogMessage(_IWMHelperLogEvents_OnLogMessageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // Taken before the removal. Above 1 means other sinks remain, so the connection
                // point stays attached. A handler with no match, or no list before the first add
                // and after the last removal, changes nothing.
                var count = this.m_aEventSinkHelpers == null ? 0 : this.m_aEventSinkHelpers.Count;
                var index = 0;
                if (0 < count)
                {
                    do
                    {
                        var helper = (_IWMHelperLogEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Only the first sink that matches is detached. For example, with three
                        // sinks and a match at index 1, RemoveAt(1) and Unadvise run, 3 is above
                        // 1, and the loop stops.
                        if ((helper.m_OnLogMessageDelegate != null) && helper.m_OnLogMessageDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public _IWMHelperLogEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Runs the finalization logic now, then keeps the garbage collector from running it a
            // second time.
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
