/*
 * Creates a UserModeStandIn, builds the event provider for _DUserModeEvents_Event from that
 * interface's ComEventInterface attribute, attaches console handlers and calls control methods
 * that raise events. It then removes one handler and disposes the provider, printing a marker line
 * before the later calls so the output shows which handlers still run.
 */
using System;
using System.Runtime.InteropServices;
using PrimaryInterOp.UserMode;
using PrimaryInterOp.UserMode.Stubs;

internal static class Program
{
    private static void Main()
    {
        // On Windows, with the control registered, this is: UserMode control = new UserModeClass();
        UserModeStandIn control = new UserModeStandIn();

        // What the runtime does for a COM object: create the provider named by ComEventInterface.
        ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
            typeof(_DUserModeEvents_Event), typeof(ComEventInterfaceAttribute));
        // Activator passes control to the provider's constructor, and the result is used only
        // through _DUserModeEvents_Event, so += and -= below go through the provider.
        _DUserModeEvents_Event events = (_DUserModeEvents_Event)Activator.CreateInstance(attribute.EventProvider, control);

        // Held in a variable because removing it later needs this same delegate; a new lambda with
        // the same body would not match.
        _DUserModeEvents_ParaKeyValueEventHandler onValue = (index, value) => Console.WriteLine("ParaKeyValue({0}, \"{1}\")", index, value);
        events.InitOK += ok => Console.WriteLine("InitOK({0})", ok);
        events.ParaKeyValue += onValue;
        events.CheckModulProc += (procId, check) => Console.WriteLine("CheckModulProc({0}, {1})", procId, check);
        events.Close += () => Console.WriteLine("Close()");

        control.InitOCX();
        // IncParam keeps a running value per parameter starting at 0: parameter 3 goes 0 + 5 = 5,
        // then 5 - 2 = 3, so ParaKeyValue prints "5" and then "3".
        control.IncParam(3, true, 5);
        control.IncParam(3, false, 2);
        Console.WriteLine("ModulProc returned {0}", control.ModulProc(7, "a;b"));

        events.ParaKeyValue -= onValue;
        Console.WriteLine("after -= ParaKeyValue:");
        // The value becomes 4, but with onValue removed no handler prints it.
        control.IncParam(3, true, 1);

        ((IDisposable)events).Dispose();
        Console.WriteLine("after Dispose:");
        // After Dispose the Close handler is not expected to print, as the
        // DisposeReleasesEverySink test checks.
        control.ExitOCX();
    }
}
