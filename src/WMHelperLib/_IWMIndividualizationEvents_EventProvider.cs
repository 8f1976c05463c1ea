/*
 * Connects managed begin and end handlers to one COM connection point for individualization
 * events. Both events share that connection point, the lock on the instance and one list of sink
 * helpers. Each helper keeps one cookie and is given only the delegate for the event it was added
 * for. The first add of either event calls Init. Removing the last sink of either kind unadvises
 * it, releases the connection point and drops the list, so the next add starts over. Matching
 * checks only the delegate of the event being removed, so removing a handler through the other
 * event finds nothing.
 */
namespace WMHelperLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Threading;

    [ComVisible(false)]
    internal sealed partial class _IWMIndividualizationEvents_EventProvider : _IWMIndividualizationEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called whenever m_ConnectionPoint is null, which is on the first add and after the last
        /// removal. The interface id comes from the fixed byte array, and a new empty list is
        /// started.
        /// </summary>
        private void Init()
        {
            var interfaceId = new Guid(new byte[]{71, 99, 149, 231, 134, 134, 27, 126, 156, 99, 236, 54, 237, 175, 238, 178});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref interfaceId, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Locks on the instance, so it runs one at a time with the other add and remove methods.
        /// </summary>
        public void add_OnEnd(_IWMIndividualizationEvents_OnEndEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // A new sink is made on every call, so the same handler added twice needs two
                // removals. The helper joins the list only after Advise has given its cookie.
                var helper = new _IWMIndividualizationEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnEndDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnEnd(_IWMIndividualizationEvents_OnEndEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // The count includes sinks of both events. The connection point is released only
                // when the last begin or end handler is gone. With no list, there is nothing to
                // remove.
                var count = this.m_aEventSinkHelpers == null ? 0 : this.m_aEventSinkHelpers.Count;
                var index = 0;
                if (0 < count)
                {
                    do
                    {
                        var helper = (_IWMIndividualizationEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // A sink matches only if its end delegate equals the handler, and the
                        // first match ends the loop.
                        if ((helper.m_OnEndDelegate != null) && helper.m_OnEndDelegate.Equals(handler))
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

        public void add_OnBegin(_IWMIndividualizationEvents_OnBeginEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                var helper = new _IWMIndividualizationEvents_SinkHelper();
                int cookie;
                // The cookie lets remove_OnBegin detach exactly this sink.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnBeginDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnBegin(_IWMIndividualizationEvents_OnBeginEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // This counts begin and end sinks alike, taken before the removal. For example,
                // one begin sink and one end sink give 2. Removing the begin handler then
                // unadvises its sink but keeps the connection point for the end sink.
                var count = this.m_aEventSinkHelpers == null ? 0 : this.m_aEventSinkHelpers.Count;
                var index = 0;
                if (0 < count)
                {
                    do
                    {
                        var helper = (_IWMIndividualizationEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper.m_OnBeginDelegate != null) && helper.m_OnBeginDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            // Reached only when the removed sink was the single entry. Releasing
                            // the COM reference and nulling both fields lets a later add call Init
                            // again.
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

        public _IWMIndividualizationEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Runs the finalization logic now, then stops the garbage collector from running it
            // again.
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
