/*
 * Connects handlers to the DRM helper's individualization begin and end events: each event's
 * accessors pass the delegate to the provider's own add and remove methods, and Finalize, under a
 * lock on the provider, unadvises every listed sink, whichever event it serves, and releases the
 * connection point.
 */
namespace WMHelperLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class _IWMIndividualizationEvents_EventProvider
    {
        event _IWMIndividualizationEvents_OnBeginEventHandler _IWMIndividualizationEvents_Event.OnBegin
        {
            add { this.add_OnBegin(value); }
            remove { this.remove_OnBegin(value); }
        }

        event _IWMIndividualizationEvents_OnEndEventHandler _IWMIndividualizationEvents_Event.OnEnd
        {
            add { this.add_OnEnd(value); }
            remove { this.remove_OnEnd(value); }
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
                    foreach (_IWMIndividualizationEvents_SinkHelper helper in this.m_aEventSinkHelpers)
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
