// Stand-in for the UserMode ActiveX control. The control needs COM, which this machine lacks, so
// it cannot be created here; this plain class takes its place so that the library's own event
// provider and sink helper run against a connection point. It is not the control.
namespace PrimaryInterOp.UserMode.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    public class UserModeStandIn : UserMode, UCOMIConnectionPointContainer, UCOMIConnectionPoint
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

        private readonly SortedDictionary<int, _DUserModeEvents> sinks = new SortedDictionary<int, _DUserModeEvents>();
        private readonly Dictionary<short, int> paramValues = new Dictionary<short, int>();
        private int lastCookie;

        public void Fire(Action<_DUserModeEvents> notify)
        {
            foreach (_DUserModeEvents sink in sinks.Values.ToList())
            {
                notify(sink);
            }
        }

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            if (riid != typeof(_DUserModeEvents).GUID)
            {
                throw new COMException("No connection point for this interface.", CONNECT_E_NOCONNECTION);
            }
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            // A sink that does not implement _DUserModeEvents throws InvalidCastException here,
            // whereas a COM connection point's Advise returns CONNECT_E_CANNOTCONNECT.
            _DUserModeEvents sink = (_DUserModeEvents)pUnkSink;
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, sink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!sinks.Remove(dwCookie))
            {
                throw new COMException("No connection with this cookie.", CONNECT_E_NOCONNECTION);
            }
        }

        /// <summary>
        /// This and the next three members throw in this stub, unlike a COM connection point or
        /// container, which hands back an enumerator, its interface IID or its container.
        /// </summary>
        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC)
        {
            throw new NotImplementedException();
        }

        public void EnumConnections(out UCOMIEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }

        public void AboutBox()
        {
        }

        public short ModulProc(short nProcID, string strParaList)
        {
            Fire(sink => sink.CheckModulProc(nProcID, true));
            return 0;
        }

        public void NewLanguage()
        {
        }

        public void InitOCX()
        {
            Fire(sink => sink.InitOK(true));
        }

        public void ExitOCX()
        {
            Fire(sink => sink.Close());
        }

        public void NewConDB()
        {
        }

        public void IncParam(short nPara, bool bPlus, short nStep)
        {
            int value;
            paramValues.TryGetValue(nPara, out value);
            value += bPlus ? nStep : -nStep;
            paramValues[nPara] = value;
            Fire(sink => sink.ParaKeyValue(nPara, value.ToString()));
        }
    }
}
