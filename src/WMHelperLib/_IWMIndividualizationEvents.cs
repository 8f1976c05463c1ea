namespace WMHelperLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface through which the DRM helper reports the start and end of
    /// individualization.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IWMIndividualizationEvents
    {
        void OnBegin();
        void OnEnd();
    }

    public delegate void _IWMIndividualizationEvents_OnBeginEventHandler();

    public delegate void _IWMIndividualizationEvents_OnEndEventHandler();

    [ComEventInterface(typeof(_IWMIndividualizationEvents), typeof(_IWMIndividualizationEvents_EventProvider))]
    [ComVisible(false)]
    public interface _IWMIndividualizationEvents_Event
    {
        event _IWMIndividualizationEvents_OnBeginEventHandler OnBegin;
        event _IWMIndividualizationEvents_OnEndEventHandler OnEnd;
    }

    /// <summary>
    /// One sink type for both events; a sink holds only the delegate of the event it was advised
    /// for, and the other stays null.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IWMIndividualizationEvents_SinkHelper : _IWMIndividualizationEvents
    {
        public _IWMIndividualizationEvents_OnBeginEventHandler m_OnBeginDelegate;
        public _IWMIndividualizationEvents_OnEndEventHandler m_OnEndDelegate;
        public int m_dwCookie;

        internal _IWMIndividualizationEvents_SinkHelper()
        {
        }

        public void OnBegin()
        {
            if (this.m_OnBeginDelegate != null)
            {
                this.m_OnBeginDelegate();
            }
        }

        public void OnEnd()
        {
            if (this.m_OnEndDelegate != null)
            {
                this.m_OnEndDelegate();
            }
        }
    }
}
