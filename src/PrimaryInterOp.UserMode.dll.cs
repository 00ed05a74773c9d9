/*
 * Declares the managed COM view of a dispatch-based control. _DUserMode carries calls from managed
 * code into the control, and _DUserModeEvents lists the notifications the control calls back out.
 * _DUserModeEvents_Event exposes those notifications as .NET events, each typed by one of the
 * delegates here with the same parameters as its callback. _DUserModeEvents_EventProvider
 * implements that event interface by forwarding each add and remove to its own add_ and remove_
 * members. Its Finalize walks the sink helpers it keeps, unadvising each by its cookie before
 * dropping the connection point and the list.
 */
namespace PrimaryInterOp.UserMode
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// InterfaceIsIDispatch makes every call late-bound through IDispatch::Invoke with the method's
    /// DispId rather than a vtable slot, so each DispId must match the one the control's type
    /// library gives or Invoke reaches the wrong member or fails. FHidden marks the interface as
    /// hidden in type-library browsers.
    /// </summary>
    [Guid("904b08c1-87e9-11cf-918d-0020af3c12ce"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DUserMode
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
        /// <summary>
        /// The procedure number and the result are both 16-bit shorts, and the whole parameter list
        /// crosses as a single BSTR string whose format is not checked on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3e9)]
        short ModulProc([In] short nProcID, [MarshalAs(UnmanagedType.BStr), In] string strParaList);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3eb)]
        void NewLanguage();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3f2)]
        void InitOCX();
        [DispId(0x3f3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExitOCX();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3ed)]
        void NewConDB();
        /// <summary>
        /// DispId 0x4b1 also appears on NewWidth in the event interface; DispIds only need to be
        /// unique within one dispatch interface, so the two do not clash.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4b1)]
        void IncParam([In] short nPara, [In] bool bPlus, [In] short nStep);
    }

    /// <summary>
    /// Source interface: the control calls these methods on a sink, and each incoming call is
    /// matched to a method by its DispId, so these numbers must stay as they are for callbacks to
    /// arrive.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("904b08c2-87e9-11cf-918d-0020af3c12ce"), ComImport]
    public interface _DUserModeEvents
    {
        [DispId(0x3ec), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Help([MarshalAs(UnmanagedType.BStr)] string strModule, [MarshalAs(UnmanagedType.BStr)] string strKey);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3fc)]
        void InitOK(bool bOK);
        [DispId(0x406), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableModulProc(short nProcID, bool bEnable);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x407)]
        void CheckModulProc(short nProcID, bool bCheck);
        [DispId(0x4b0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Close();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4b1)]
        void NewWidth(short nNewWidth);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4ba)]
        void SoftKeyBar([MarshalAs(UnmanagedType.BStr)] string strSFKB);
        /// <summary>
        /// Carries an nProcID and strParaList of the same types ModulProc takes, so a handler can
        /// pass them straight back to ModulProc.
        /// </summary>
        [DispId(0x4bb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SoftKeyBtn(short nBtn, [MarshalAs(UnmanagedType.BStr)] string strBtn, short nProcID, [MarshalAs(UnmanagedType.BStr)] string strParaList);
        [DispId(0x4bc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ParaKeys(bool bShow);
        [DispId(0x4bd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ParaKeyText(short nIndex, [MarshalAs(UnmanagedType.BStr)] string strText);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4be)]
        void ParaKeyValue(short nIndex, [MarshalAs(UnmanagedType.BStr)] string strValue);
        [DispId(0x4bf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ParaKeyEnable(short nIndex, bool bEnable);
        /// <summary>
        /// DispId 1 sits apart from the 0x3ec to 0x4bf range of the other callbacks, but it is
        /// still matched by number and must stay 1.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void NewUserMode(short nUserMode);
    }

    /// <summary>
    /// Managed view of the control's notifications: one event per _DUserModeEvents method. The
    /// ComEventInterface attribute names the provider that the runtime creates for a control object
    /// to connect handlers to its connection point.
    /// </summary>
    [ComEventInterface(typeof(_DUserModeEvents), typeof(_DUserModeEvents_EventProvider)), ComVisible(false)]
    public interface _DUserModeEvents_Event
    {
        event _DUserModeEvents_HelpEventHandler Help;
        event _DUserModeEvents_InitOKEventHandler InitOK;
        event _DUserModeEvents_EnableModulProcEventHandler EnableModulProc;
        event _DUserModeEvents_CheckModulProcEventHandler CheckModulProc;
        event _DUserModeEvents_CloseEventHandler Close;
        event _DUserModeEvents_NewWidthEventHandler NewWidth;
        event _DUserModeEvents_SoftKeyBarEventHandler SoftKeyBar;
        event _DUserModeEvents_SoftKeyBtnEventHandler SoftKeyBtn;
        event _DUserModeEvents_ParaKeysEventHandler ParaKeys;
        event _DUserModeEvents_ParaKeyTextEventHandler ParaKeyText;
        event _DUserModeEvents_ParaKeyValueEventHandler ParaKeyValue;
        event _DUserModeEvents_ParaKeyEnableEventHandler ParaKeyEnable;
        event _DUserModeEvents_NewUserModeEventHandler NewUserMode;
    }

    /// <summary>
    /// ComVisible(false) keeps each of these delegates from being exposed to COM; they serve as
    /// handler types for the managed events.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DUserModeEvents_CheckModulProcEventHandler(short nProcID, bool bCheck);

    [ComVisible(false)]
    public delegate void _DUserModeEvents_CloseEventHandler();

    [ComVisible(false)]
    public delegate void _DUserModeEvents_EnableModulProcEventHandler(short nProcID, bool bEnable);

    /// <summary>
    /// The BStr attributes mirror the string parameters of the Help callback, so both sides
    /// describe the strings the same way.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DUserModeEvents_HelpEventHandler([MarshalAs(UnmanagedType.BStr)] string strModule, [MarshalAs(UnmanagedType.BStr)] string strKey);

    [ComVisible(false)]
    public delegate void _DUserModeEvents_InitOKEventHandler(bool bOK);

    [ComVisible(false)]
    public delegate void _DUserModeEvents_NewUserModeEventHandler(short nUserMode);

    [ComVisible(false)]
    public delegate void _DUserModeEvents_NewWidthEventHandler(short nNewWidth);

    [ComVisible(false)]
    public delegate void _DUserModeEvents_ParaKeyEnableEventHandler(short nIndex, bool bEnable);

    [ComVisible(false)]
    public delegate void _DUserModeEvents_ParaKeysEventHandler(bool bShow);

    [ComVisible(false)]
    public delegate void _DUserModeEvents_ParaKeyTextEventHandler(short nIndex, [MarshalAs(UnmanagedType.BStr)] string strText);

    [ComVisible(false)]
    public delegate void _DUserModeEvents_ParaKeyValueEventHandler(short nIndex, [MarshalAs(UnmanagedType.BStr)] string strValue);

    [ComVisible(false)]
    public delegate void _DUserModeEvents_SoftKeyBarEventHandler([MarshalAs(UnmanagedType.BStr)] string strSFKB);

    [ComVisible(false)]
    public delegate void _DUserModeEvents_SoftKeyBtnEventHandler(short nBtn, [MarshalAs(UnmanagedType.BStr)] string strBtn, short nProcID, [MarshalAs(UnmanagedType.BStr)] string strParaList);

    internal sealed partial class _DUserModeEvents_EventProvider
    {
        /// <summary>
        /// Implemented explicitly, so these events are reachable only through a
        /// _DUserModeEvents_Event reference; each add and remove passes the delegate unchanged to
        /// the add_ or remove_ member of this class that bears the same event name.
        /// </summary>
        event _DUserModeEvents_HelpEventHandler _DUserModeEvents_Event.Help
        {
            add { this.add_Help(value); }
            remove { this.remove_Help(value); }
        }

        event _DUserModeEvents_InitOKEventHandler _DUserModeEvents_Event.InitOK
        {
            add { this.add_InitOK(value); }
            remove { this.remove_InitOK(value); }
        }

        event _DUserModeEvents_EnableModulProcEventHandler _DUserModeEvents_Event.EnableModulProc
        {
            add { this.add_EnableModulProc(value); }
            remove { this.remove_EnableModulProc(value); }
        }

        event _DUserModeEvents_CheckModulProcEventHandler _DUserModeEvents_Event.CheckModulProc
        {
            add { this.add_CheckModulProc(value); }
            remove { this.remove_CheckModulProc(value); }
        }

        event _DUserModeEvents_CloseEventHandler _DUserModeEvents_Event.Close
        {
            add { this.add_Close(value); }
            remove { this.remove_Close(value); }
        }

        event _DUserModeEvents_NewWidthEventHandler _DUserModeEvents_Event.NewWidth
        {
            add { this.add_NewWidth(value); }
            remove { this.remove_NewWidth(value); }
        }

        event _DUserModeEvents_SoftKeyBarEventHandler _DUserModeEvents_Event.SoftKeyBar
        {
            add { this.add_SoftKeyBar(value); }
            remove { this.remove_SoftKeyBar(value); }
        }

        event _DUserModeEvents_SoftKeyBtnEventHandler _DUserModeEvents_Event.SoftKeyBtn
        {
            add { this.add_SoftKeyBtn(value); }
            remove { this.remove_SoftKeyBtn(value); }
        }

        event _DUserModeEvents_ParaKeysEventHandler _DUserModeEvents_Event.ParaKeys
        {
            add { this.add_ParaKeys(value); }
            remove { this.remove_ParaKeys(value); }
        }

        event _DUserModeEvents_ParaKeyTextEventHandler _DUserModeEvents_Event.ParaKeyText
        {
            add { this.add_ParaKeyText(value); }
            remove { this.remove_ParaKeyText(value); }
        }

        event _DUserModeEvents_ParaKeyValueEventHandler _DUserModeEvents_Event.ParaKeyValue
        {
            add { this.add_ParaKeyValue(value); }
            remove { this.remove_ParaKeyValue(value); }
        }

        event _DUserModeEvents_ParaKeyEnableEventHandler _DUserModeEvents_Event.ParaKeyEnable
        {
            add { this.add_ParaKeyEnable(value); }
            remove { this.remove_ParaKeyEnable(value); }
        }

        event _DUserModeEvents_NewUserModeEventHandler _DUserModeEvents_Event.NewUserMode
        {
            add { this.add_NewUserMode(value); }
            remove { this.remove_NewUserMode(value); }
        }

        /// <summary>
        /// Unadvises every helper still listed and drops the connection point and the list, as the
        /// last remove_ does. Without a connection there is nothing to release.
        /// </summary>
        public void Finalize()
        {
            // Locks this instance for the whole release, so the helper list and connection point
            // are read and cleared as one step against other code that locks the same object; the
            // finally releases the lock even if Unadvise throws.
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    // Count is read once before the loop, and helpers are reached by index. Each
                    // element is cast to _DUserModeEvents_SinkHelper, so an element of another
                    // type would throw InvalidCastException. With an empty list the loop is
                    // skipped and only the fields are cleared.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DUserModeEvents_SinkHelper helper = (_DUserModeEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Each helper's m_dwCookie is the value passed to Unadvise to end that one
                        // connection. If a call throws, the loop stops and the two fields below
                        // are not cleared, so the remaining helpers stay listed.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Clearing both fields means a second Finalize call finds no connection point
                    // and does nothing.
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
