/*
 * Connects .NET code to a COM class, imported by GUID as UserModeClass, and lets .NET delegates
 * receive that class's thirteen outgoing events. For each handler added, the event provider looks
 * up the object's connection point (only when none is held), creates a fresh sink helper,
 * registers it with Advise and keeps it, with its cookie, in a list that all thirteen events
 * share. The COM object then calls the sink's interface methods, and each sink forwards the call
 * to the one delegate it holds. Removing a handler drops the first sink holding an equal delegate
 * and calls Unadvise with its cookie. When no sink of any event is left, the provider also
 * releases the connection point.
 */
namespace PrimaryInterOp.UserMode {
    
    
    /// <summary>
    /// Empty interface that only inherits _DUserMode. UserModeClass implements it next to
    /// _DUserMode, so code can type a variable as UserMode and still reach every _DUserMode member.
    /// </summary>
    public interface UserMode : _DUserMode {
    }
    
    /// <summary>
    /// Sink object handed to the connection point in Advise. With ClassInterfaceType.None no class
    /// interface is generated, so the COM source reaches it only through the interfaces it
    /// implements, here _DUserModeEvents. The provider creates one sink per added handler and fills
    /// exactly one of the thirteen delegate slots, so each sink forwards a single event and ignores
    /// the rest.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    internal sealed class _DUserModeEvents_SinkHelper : _DUserModeEvents {
        
        /// <summary>
        /// One slot per event. Each slot is public so the provider can assign it directly after
        /// Advise and read it back in remove to find the matching sink.
        /// </summary>
        public _DUserModeEvents_NewUserModeEventHandler m_NewUserModeDelegate;
        
        public _DUserModeEvents_ParaKeyEnableEventHandler m_ParaKeyEnableDelegate;
        
        public _DUserModeEvents_ParaKeyValueEventHandler m_ParaKeyValueDelegate;
        
        public _DUserModeEvents_ParaKeyTextEventHandler m_ParaKeyTextDelegate;
        
        public _DUserModeEvents_ParaKeysEventHandler m_ParaKeysDelegate;
        
        public _DUserModeEvents_SoftKeyBtnEventHandler m_SoftKeyBtnDelegate;
        
        public _DUserModeEvents_SoftKeyBarEventHandler m_SoftKeyBarDelegate;
        
        public _DUserModeEvents_NewWidthEventHandler m_NewWidthDelegate;
        
        public _DUserModeEvents_CloseEventHandler m_CloseDelegate;
        
        public _DUserModeEvents_CheckModulProcEventHandler m_CheckModulProcDelegate;
        
        public _DUserModeEvents_EnableModulProcEventHandler m_EnableModulProcDelegate;
        
        public _DUserModeEvents_InitOKEventHandler m_InitOKDelegate;
        
        public _DUserModeEvents_HelpEventHandler m_HelpDelegate;
        
        /// <summary>
        /// The cookie that Advise returned for this sink. The provider passes it back to Unadvise
        /// in remove, so it must stay unchanged while the sink is registered.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Called by the COM source. The null check makes the call a no-op on every sink whose
        /// NewUserMode slot was never filled, which is every sink created for another event.
        /// </summary>
        public void NewUserMode(short nUserMode) {
            if ((this.m_NewUserModeDelegate != null)) {
                this.m_NewUserModeDelegate(nUserMode);
            }
        }
        
        /// <summary>
        /// Passes the index and the flag through in the same order. A sink made for another event
        /// has this slot null and drops the call.
        /// </summary>
        public void ParaKeyEnable(short nIndex, bool bEnable) {
            if ((this.m_ParaKeyEnableDelegate != null)) {
                this.m_ParaKeyEnableDelegate(nIndex, bEnable);
            }
        }
        
        /// <summary>
        /// The string arrives already marshalled by the interop layer and is handed to the delegate
        /// unchanged.
        /// </summary>
        public void ParaKeyValue(short nIndex, string strValue) {
            if ((this.m_ParaKeyValueDelegate != null)) {
                this.m_ParaKeyValueDelegate(nIndex, strValue);
            }
        }
        
        /// <summary>
        /// Same forwarding pattern: the call reaches a handler only on the one sink whose
        /// ParaKeyText slot is set.
        /// </summary>
        public void ParaKeyText(short nIndex, string strText) {
            if ((this.m_ParaKeyTextDelegate != null)) {
                this.m_ParaKeyTextDelegate(nIndex, strText);
            }
        }
        
        /// <summary>
        /// Forwards the single flag. A null slot means this sink belongs to a different event, so
        /// nothing runs.
        /// </summary>
        public void ParaKeys(bool bShow) {
            if ((this.m_ParaKeysDelegate != null)) {
                this.m_ParaKeysDelegate(bShow);
            }
        }
        
        /// <summary>
        /// Forwards all four arguments in the order received: the button number, its text, the
        /// procedure id and the parameter list string.
        /// </summary>
        public void SoftKeyBtn(short nBtn, string strBtn, short nProcID, string strParaList) {
            if ((this.m_SoftKeyBtnDelegate != null)) {
                this.m_SoftKeyBtnDelegate(nBtn, strBtn, nProcID, strParaList);
            }
        }
        
        /// <summary>
        /// Only the sink created by add_SoftKeyBar has this slot set, so only that sink reaches a
        /// handler.
        /// </summary>
        public void SoftKeyBar(string strSFKB) {
            if ((this.m_SoftKeyBarDelegate != null)) {
                this.m_SoftKeyBarDelegate(strSFKB);
            }
        }
        
        /// <summary>
        /// The width value passes through unchanged. The sink does no range check of its own.
        /// </summary>
        public void NewWidth(short nNewWidth) {
            if ((this.m_NewWidthDelegate != null)) {
                this.m_NewWidthDelegate(nNewWidth);
            }
        }
        
        /// <summary>
        /// Takes no arguments. The delegate runs only on a sink whose Close slot was filled by
        /// add_Close.
        /// </summary>
        public void Close() {
            if ((this.m_CloseDelegate != null)) {
                this.m_CloseDelegate();
            }
        }
        
        /// <summary>
        /// Forwards the procedure id and the check flag as received.
        /// </summary>
        public void CheckModulProc(short nProcID, bool bCheck) {
            if ((this.m_CheckModulProcDelegate != null)) {
                this.m_CheckModulProcDelegate(nProcID, bCheck);
            }
        }
        
        /// <summary>
        /// Same shape as CheckModulProc, but it targets the EnableModulProc slot.
        /// </summary>
        public void EnableModulProc(short nProcID, bool bEnable) {
            if ((this.m_EnableModulProcDelegate != null)) {
                this.m_EnableModulProcDelegate(nProcID, bEnable);
            }
        }
        
        /// <summary>
        /// Forwards the flag. If the source fires before add_InitOK has set the slot, the null
        /// check skips the call.
        /// </summary>
        public void InitOK(bool bOK) {
            if ((this.m_InitOKDelegate != null)) {
                this.m_InitOKDelegate(bOK);
            }
        }
        
        /// <summary>
        /// Passes both strings through. This is the last of the thirteen event methods, and each
        /// one follows the same null-checked pattern.
        /// </summary>
        public void Help(string strModule, string strKey) {
            if ((this.m_HelpDelegate != null)) {
                this.m_HelpDelegate(strModule, strKey);
            }
        }
        
        /// <summary>
        /// Internal constructor, so only code in this assembly, the provider, creates sinks. The
        /// explicit assignments match C#'s default field values: a new sink has cookie 0 and
        /// forwards nothing until the provider fills one slot after Advise.
        /// </summary>
        internal _DUserModeEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_NewUserModeDelegate = null;
            this.m_ParaKeyEnableDelegate = null;
            this.m_ParaKeyValueDelegate = null;
            this.m_ParaKeyTextDelegate = null;
            this.m_ParaKeysDelegate = null;
            this.m_SoftKeyBtnDelegate = null;
            this.m_SoftKeyBarDelegate = null;
            this.m_NewWidthDelegate = null;
            this.m_CloseDelegate = null;
            this.m_CheckModulProcDelegate = null;
            this.m_EnableModulProcDelegate = null;
            this.m_InitOKDelegate = null;
            this.m_HelpDelegate = null;
        }
    }
    
    internal sealed partial class _DUserModeEvents_EventProvider : _DUserModeEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Connection point container taken from the COM object in the constructor. Init uses it to
        /// look up the event connection point each time one is needed, so it must stay set for the
        /// provider's whole life.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Every sink registered so far, for all thirteen events together. It is null before the
        /// first add and again after the last remove empties it. Its Count is what decides whether
        /// the connection point is released.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point for the event interface. Each add method uses its null value as the
        /// signal to call Init, and remove methods set it back to null once no sink remains.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs only from an add method, under the lock, while m_ConnectionPoint is null. It
        /// fetches the connection point and starts a new empty list. The fields are assigned only
        /// after FindConnectionPoint returns, so if that call throws, both stay null and the next
        /// add retries.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmp = null;
            // The sixteen bytes build the GUID of the outgoing interface whose connection point is
            // requested. The Guid(byte[]) constructor needs exactly sixteen bytes.
            System.Guid tmpGuid = new System.Guid(new byte[] {
                        194,
                        8,
                        75,
                        144,
                        233,
                        135,
                        207,
                        17,
                        145,
                        141,
                        0,
                        32,
                        175,
                        60,
                        18,
                        206});
            // Asks the container for the connection point matching that interface GUID. The ref
            // parameter follows the UCOMIConnectionPointContainer signature.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tmp);
            this.m_ConnectionPoint = tmp;
            // A new list replaces any earlier one. This is only reached when the previous list was
            // discarded along with the connection point, so no live sinks are lost.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Registers one handler. It ensures a connection point exists, creates a fresh sink, calls
        /// Advise to get a cookie, stores the cookie and the handler in the sink, and records the
        /// sink in the shared list. Adding the same handler twice makes two sinks and two Advise
        /// registrations, so the handler runs twice per event until it is removed twice.
        /// </summary>
        public void add_NewUserMode(_DUserModeEvents_NewUserModeEventHandler handler) {
            // Locks on the provider instance, so every add and remove in this class runs one at a
            // time against the shared list and connection point.
            System.Threading.Monitor.Enter(this);
            try {
                // True on the first add ever and after a remove has released the last sink of any
                // event.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Each handler gets its own sink, with its own cookie, rather than sharing one
                // sink across handlers.
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the sink to the COM source and returns the cookie. If Advise
                // throws, the sink is never added to the list, and the finally block still
                // releases the lock.
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                // The handler is stored only after Advise. A NewUserMode call arriving in between
                // finds the slot null and does nothing.
                tmp.m_NewUserModeDelegate = handler;
                // Without this entry remove_NewUserMode could not find the sink or its cookie.
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                // Releasing in finally keeps the lock balanced even when Init or Advise throws.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Finds the earliest-added sink whose NewUserMode delegate equals the handler. Delegate
        /// equality compares target and method, so a separately created delegate for the same
        /// method and target also matches. A handler that was never added matches nothing, and the
        /// call does nothing.
        /// </summary>
        public void remove_NewUserMode(_DUserModeEvents_NewUserModeEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // The count is read before removing. The loop breaks straight after RemoveAt, so
                // the shifted indices are never read. With no list (before the first add or after
                // the last remove) the count is 0 and nothing changes.
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    // The null check skips sinks made for other events, whose NewUserMode slot is
                    // empty, before Equals is called.
                    if (((tmp.m_NewUserModeDelegate != null) 
                                && tmp.m_NewUserModeDelegate.Equals(handler))) {
                        // The sink leaves the list before Unadvise runs.
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        // Passes the cookie saved at add time, so the source drops exactly this
                        // sink's registration and leaves any other sink registered.
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        // len is the count before removal across all events. With handlers A and B
                        // on any events, len is 2 when A is removed, so the code breaks early and
                        // keeps the connection point. Removing B later sees len 1 and falls
                        // through to the release.
                        if ((len > 1)) {
                            break;
                        }
                        // The list is now empty. Dropping both fields makes the next add of any
                        // event run Init again, which looks up the connection point and starts a
                        // fresh list.
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same flow as add_NewUserMode, but the handler goes into the sink's ParaKeyEnable slot.
        /// The connection point and the list are shared with every other event.
        /// </summary>
        public void add_ParaKeyEnable(_DUserModeEvents_ParaKeyEnableEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_ParaKeyEnableDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches only sinks whose ParaKeyEnable slot equals the handler. The release when len is
        /// 1 counts sinks of all events, not just this one.
        /// </summary>
        public void remove_ParaKeyEnable(_DUserModeEvents_ParaKeyEnableEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmp.m_ParaKeyEnableDelegate != null) 
                                && tmp.m_ParaKeyEnableDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if ((len > 1)) {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a dedicated sink for ParaKeyValue and registers it with its own Advise cookie.
        /// </summary>
        public void add_ParaKeyValue(_DUserModeEvents_ParaKeyValueEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_ParaKeyValueDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first ParaKeyValue sink in list order. With no list yet, len is 0 and the
        /// loop does not run.
        /// </summary>
        public void remove_ParaKeyValue(_DUserModeEvents_ParaKeyValueEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmp.m_ParaKeyValueDelegate != null) 
                                && tmp.m_ParaKeyValueDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if ((len > 1)) {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern: lazy Init, then a new sink, then Advise, cookie and handler, then the list
        /// entry.
        /// </summary>
        public void add_ParaKeyText(_DUserModeEvents_ParaKeyTextEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_ParaKeyTextDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unregisters one ParaKeyText sink by its cookie. If the handler was added twice, one
        /// registration remains after this call.
        /// </summary>
        public void remove_ParaKeyText(_DUserModeEvents_ParaKeyTextEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmp.m_ParaKeyTextDelegate != null) 
                                && tmp.m_ParaKeyTextDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if ((len > 1)) {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Each ParaKeys handler gets its own connection point registration through Advise.
        /// </summary>
        public void add_ParaKeys(_DUserModeEvents_ParaKeysEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_ParaKeysDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// When the removed sink was the only sink of any kind, the provider also drops the
        /// connection point.
        /// </summary>
        public void remove_ParaKeys(_DUserModeEvents_ParaKeysEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmp.m_ParaKeysDelegate != null) 
                                && tmp.m_ParaKeysDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if ((len > 1)) {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Stores a four-argument handler, but the registration steps are the same as for the other
        /// events.
        /// </summary>
        public void add_SoftKeyBtn(_DUserModeEvents_SoftKeyBtnEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_SoftKeyBtnDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only sinks with a non-null SoftKeyBtn slot are compared, so sinks of other events are
        /// skipped.
        /// </summary>
        public void remove_SoftKeyBtn(_DUserModeEvents_SoftKeyBtnEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmp.m_SoftKeyBtnDelegate != null) 
                                && tmp.m_SoftKeyBtnDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if ((len > 1)) {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A new sink, a new cookie and one more list entry for SoftKeyBar.
        /// </summary>
        public void add_SoftKeyBar(_DUserModeEvents_SoftKeyBarEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_SoftKeyBarDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes at most one sink per call, because every branch breaks out after the first
        /// match.
        /// </summary>
        public void remove_SoftKeyBar(_DUserModeEvents_SoftKeyBarEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmp.m_SoftKeyBarDelegate != null) 
                                && tmp.m_SoftKeyBarDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if ((len > 1)) {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a NewWidth handler, calling Init first if no connection point is held.
        /// </summary>
        public void add_NewWidth(_DUserModeEvents_NewWidthEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_NewWidthDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The Unadvise cookie comes from the matched sink, not from the handler, so a handler that
        /// matches nothing leaves the registrations unchanged.
        /// </summary>
        public void remove_NewWidth(_DUserModeEvents_NewWidthEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmp.m_NewWidthDelegate != null) 
                                && tmp.m_NewWidthDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if ((len > 1)) {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a handler for the argument-free Close event. The lock, the lazy Init and the Advise
        /// steps are unchanged.
        /// </summary>
        public void add_Close(_DUserModeEvents_CloseEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_CloseDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Close handlers are compared by delegate equality like all the others. Releasing the last
        /// sink of any event drops the connection point.
        /// </summary>
        public void remove_Close(_DUserModeEvents_CloseEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmp.m_CloseDelegate != null) 
                                && tmp.m_CloseDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if ((len > 1)) {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a CheckModulProc handler on its own sink.
        /// </summary>
        public void add_CheckModulProc(_DUserModeEvents_CheckModulProcEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_CheckModulProcDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Finds the earliest CheckModulProc sink equal to the handler, removes it and unadvises
        /// its cookie.
        /// </summary>
        public void remove_CheckModulProc(_DUserModeEvents_CheckModulProcEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmp.m_CheckModulProcDelegate != null) 
                                && tmp.m_CheckModulProcDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if ((len > 1)) {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same lazy setup as the other add methods, targeting the EnableModulProc slot.
        /// </summary>
        public void add_EnableModulProc(_DUserModeEvents_EnableModulProcEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_EnableModulProcDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removing the last remaining sink here also nulls the connection point and the list for
        /// every event.
        /// </summary>
        public void remove_EnableModulProc(_DUserModeEvents_EnableModulProcEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmp.m_EnableModulProcDelegate != null) 
                                && tmp.m_EnableModulProcDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if ((len > 1)) {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers an InitOK handler. Calls that arrive before this add completes do not reach
        /// the handler.
        /// </summary>
        public void add_InitOK(_DUserModeEvents_InitOKEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_InitOKDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one InitOK sink, breaking straight after the first match.
        /// </summary>
        public void remove_InitOK(_DUserModeEvents_InitOKEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmp.m_InitOKDelegate != null) 
                                && tmp.m_InitOKDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if ((len > 1)) {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Last of the thirteen add methods, and identical in shape to the others apart from the
        /// slot it fills.
        /// </summary>
        public void add_Help(_DUserModeEvents_HelpEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = new PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_HelpDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one Help sink. When it was the final sink, the next add of any event calls Init
        /// again.
        /// </summary>
        public void remove_Help(_DUserModeEvents_HelpEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int len = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < len); i = (i + 1)) {
                    PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper tmp = ((PrimaryInterOp.UserMode._DUserModeEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmp.m_HelpDelegate != null) 
                                && tmp.m_HelpDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if ((len > 1)) {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Keeps the object's connection point container and does no lookup yet, because Init runs
        /// lazily on the first add. The cast throws InvalidCastException if the object does not
        /// implement that container interface.
        /// </summary>
        public _DUserModeEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs the Finalize cleanup directly, then tells the garbage collector not to run it again
        /// from the finalizer queue.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Imported COM class: creating it creates the COM object registered under the GUID attribute.
    /// The ComSourceInterfaces string names one source interface, ended by the double null that
    /// format requires. The TypeLibType flags mark it as creatable and as a control.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("904B08C3-87E9-11CF-918D-0020AF3C12CE")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("PrimaryInterOp.UserMode._DUserModeEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    public class UserModeClass : _DUserMode, UserMode, _DUserModeEvents_Event {
        
        /// <summary>
        /// extern with InternalCall means the runtime routes the call to the COM object. The
        /// dispatch id, not the method name, identifies the member on the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Takes a procedure id and a parameter string, marshalled as a BSTR, and returns the short
        /// value the COM object gives back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        public virtual extern short ModulProc(
                    [System.Runtime.InteropServices.InAttribute()] short nProcID, 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.InAttribute()] string strParaList);
        
        /// <summary>
        /// No arguments and no result. The call goes to dispatch id 1003 on the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1003)]
        public virtual extern void NewLanguage();

        /// <summary>
        /// Routed to dispatch id 1010. Nothing in this class enforces any order between this call
        /// and ExitOCX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1010)]
        public virtual extern void InitOCX();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1011)]
        public virtual extern void ExitOCX();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1005)]
        public virtual extern void NewConDB();

        /// <summary>
        /// All three arguments are inputs only, as their InAttribute marks say, and nothing is
        /// returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1201)]
        public virtual extern void IncParam(
                    [System.Runtime.InteropServices.InAttribute()] short nPara, 
                    [System.Runtime.InteropServices.InAttribute()] bool bPlus, 
                    [System.Runtime.InteropServices.InAttribute()] short nStep);
        
        /// <summary>
        /// The event accessors have no body here; the runtime supplies them through InternalCall.
        /// Handlers for these events are the delegate types that the provider's add and remove
        /// methods take.
        /// </summary>
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_HelpEventHandler Help;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_InitOKEventHandler InitOK;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_EnableModulProcEventHandler EnableModulProc;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_CheckModulProcEventHandler CheckModulProc;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_CloseEventHandler Close;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_NewWidthEventHandler NewWidth;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_SoftKeyBarEventHandler SoftKeyBar;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_SoftKeyBtnEventHandler SoftKeyBtn;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_ParaKeysEventHandler ParaKeys;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_ParaKeyTextEventHandler ParaKeyText;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_ParaKeyValueEventHandler ParaKeyValue;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_ParaKeyEnableEventHandler ParaKeyEnable;
        
        /// <summary>
        /// Last of the thirteen events, matching the thirteen delegate slots in the sink helper.
        /// </summary>
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DUserModeEvents_NewUserModeEventHandler NewUserMode;
    }
}
