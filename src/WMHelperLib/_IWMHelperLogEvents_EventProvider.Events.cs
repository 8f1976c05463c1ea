/*
 * Connects handlers to the DRM helper's log messages: the event's accessors pass each delegate to
 * the provider's add and remove methods, and Finalize unadvises each listed sink's cookie and
 * releases the connection point, under a lock on the provider.
 */
namespace WMHelperLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class _IWMHelperLogEvents_EventProvider
    {
        event _IWMHelperLogEvents_OnLogMessageEventHandler _IWMHelperLogEvents_Event.OnLogMessage
        {
            add { this.add_OnLogMessage(value); }
            remove { this.remove_OnLogMessage(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still listed and releases the connection
        /// point. Throws nothing.
        /// </summary>
        public void Finalize()
        {
            Monitor.Enter(this);
            try
            {
                var connectionPoint = this.m_ConnectionPoint;
                if (connectionPoint != null)
                {
                    // Cleared first, so a later call finds null and does nothing; an Unadvise that
                    // throws ends the loop in the empty catch, leaving the list and connection
                    // point unreleased.
                    this.m_ConnectionPoint = null;
                    foreach (_IWMHelperLogEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        connectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    this.m_aEventSinkHelpers = null;
                    Marshal.ReleaseComObject(connectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
