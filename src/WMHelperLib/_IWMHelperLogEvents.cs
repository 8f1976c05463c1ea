namespace WMHelperLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface through which the DRM helper reports its log messages.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IWMHelperLogEvents
    {
        void OnLogMessage(string message);
    }

    public delegate void _IWMHelperLogEvents_OnLogMessageEventHandler(string message);

    /// <summary>
    /// Event view of the source interface; the attribute names the provider that advises a sink
    /// on the helper's connection point for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IWMHelperLogEvents), typeof(_IWMHelperLogEvents_EventProvider))]
    [ComVisible(false)]
    public interface _IWMHelperLogEvents_Event
    {
        event _IWMHelperLogEvents_OnLogMessageEventHandler OnLogMessage;
    }

    /// <summary>
    /// The sink advised for one handler; the provider sets its cookie and delegate.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IWMHelperLogEvents_SinkHelper : _IWMHelperLogEvents
    {
        public _IWMHelperLogEvents_OnLogMessageEventHandler m_OnLogMessageDelegate;
        public int m_dwCookie;

        internal _IWMHelperLogEvents_SinkHelper()
        {
        }

        public void OnLogMessage(string message)
        {
            if (this.m_OnLogMessageDelegate != null)
            {
                this.m_OnLogMessageDelegate(message);
            }
        }
    }
}
