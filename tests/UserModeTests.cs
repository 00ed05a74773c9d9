/*
 * xUnit tests that check the DispIds of UserModeClass against _DUserMode, and that drive the event
 * provider for _DUserModeEvents_Event against a UserModeStandIn. Each test builds its provider
 * with Connect, subscribes handlers that append to log, raises events through the control's
 * methods or through Fire, and compares log with the expected entries. SinksReached counts the
 * sinks still advised on the control. xUnit creates a new instance of the class for each test, so
 * control and log start empty every time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using PrimaryInterOp.UserMode;
using PrimaryInterOp.UserMode.Stubs;
using Xunit;

public class UserModeTests
{
    private readonly UserModeStandIn control = new UserModeStandIn();
    private readonly List<string> log = new List<string>();

    // The provider for the control, created as the runtime does: from _DUserModeEvents_Event's ComEventInterface.
    private _DUserModeEvents_Event Connect()
    {
        ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
            typeof(_DUserModeEvents_Event), typeof(ComEventInterfaceAttribute));
        return (_DUserModeEvents_Event)Activator.CreateInstance(attribute.EventProvider, control);
    }

    /// <summary>
    /// Fire calls the lambda once per advised sink without touching the sink, so the count equals
    /// the number of live connections.
    /// </summary>
    private int SinksReached()
    {
        int reached = 0;
        control.Fire(sink => reached++);
        return reached;
    }

    [Fact]
    public void ClassMethodsCallTheDispIdsOfTheInterface()
    {
        // For each method of _DUserMode, the UserModeClass method with the same name must carry
        // the same DispId; a missing method or attribute fails the test with a
        // NullReferenceException.
        foreach (MethodInfo method in typeof(_DUserMode).GetMethods())
        {
            MethodInfo classMethod = typeof(UserModeClass).GetMethod(method.Name);
            Assert.Equal(method.GetCustomAttribute<DispIdAttribute>().Value, classMethod.GetCustomAttribute<DispIdAttribute>().Value);
        }
    }

    [Fact]
    public void HandlersReceiveEachNotificationWithItsArguments()
    {
        _DUserModeEvents_Event events = Connect();
        events.Help += (module, key) => log.Add("Help " + module + " " + key);
        events.InitOK += ok => log.Add("InitOK " + ok);
        events.EnableModulProc += (procId, enable) => log.Add("EnableModulProc " + procId + " " + enable);
        events.CheckModulProc += (procId, check) => log.Add("CheckModulProc " + procId + " " + check);
        events.Close += () => log.Add("Close");
        events.NewWidth += width => log.Add("NewWidth " + width);
        events.SoftKeyBar += bar => log.Add("SoftKeyBar " + bar);
        events.SoftKeyBtn += (btn, text, procId, paraList) => log.Add("SoftKeyBtn " + btn + " " + text + " " + procId + " " + paraList);
        events.ParaKeys += show => log.Add("ParaKeys " + show);
        events.ParaKeyText += (index, text) => log.Add("ParaKeyText " + index + " " + text);
        events.ParaKeyValue += (index, value) => log.Add("ParaKeyValue " + index + " " + value);
        events.ParaKeyEnable += (index, enable) => log.Add("ParaKeyEnable " + index + " " + enable);
        events.NewUserMode += mode => log.Add("NewUserMode " + mode);

        // Events that no control method raises are fired through Fire directly; InitOK,
        // CheckModulProc, Close and ParaKeyValue come from InitOCX, ModulProc, ExitOCX and
        // IncParam.
        control.Fire(sink => sink.Help("mod", "key"));
        control.InitOCX();
        control.Fire(sink => sink.EnableModulProc(4, false));
        control.ModulProc(5, "p");
        control.ExitOCX();
        control.Fire(sink => sink.NewWidth(640));
        control.Fire(sink => sink.SoftKeyBar("bar"));
        control.Fire(sink => sink.SoftKeyBtn(2, "OK", 9, "x=1"));
        control.Fire(sink => sink.ParaKeys(true));
        control.Fire(sink => sink.ParaKeyText(3, "text"));
        // Parameter 3 has no value yet, so it starts from 0, and 0 - 2 logs "-2".
        control.IncParam(3, false, 2);
        control.Fire(sink => sink.ParaKeyEnable(6, false));
        control.Fire(sink => sink.NewUserMode(7));

        // Fire runs the handlers synchronously, so log holds one entry per event in the order the
        // events were raised.
        Assert.Equal(new[] { "Help mod key", "InitOK True", "EnableModulProc 4 False", "CheckModulProc 5 True", "Close", "NewWidth 640",
            "SoftKeyBar bar", "SoftKeyBtn 2 OK 9 x=1", "ParaKeys True", "ParaKeyText 3 text", "ParaKeyValue 3 -2", "ParaKeyEnable 6 False",
            "NewUserMode 7" }, log);
    }

    [Fact]
    public void RemovingStopsOneHandlerAndTheLastOneDisconnects()
    {
        _DUserModeEvents_Event events = Connect();
        _DUserModeEvents_InitOKEventHandler first = ok => log.Add("first");
        _DUserModeEvents_InitOKEventHandler second = ok => log.Add("second");
        events.InitOK += first;
        events.InitOK += second;

        // Removing first while second is still subscribed keeps the connection, so InitOCX reaches
        // only second.
        events.InitOK -= first;
        control.InitOCX();
        Assert.Equal(new[] { "second" }, log);

        events.InitOK -= second;
        // Once the last InitOK handler is removed, no sink remains advised on the control.
        Assert.Equal(0, SinksReached());
        // Removing a handler that is no longer subscribed must not throw.
        events.InitOK -= second;

        // Subscribing after full removal connects again, so first runs on the next InitOCX and is
        // logged after the earlier "second".
        events.InitOK += first;
        control.InitOCX();
        Assert.Equal(new[] { "second", "first" }, log);
    }

    [Fact]
    public void DisposeReleasesEverySink()
    {
        _DUserModeEvents_Event events = Connect();
        events.InitOK += ok => log.Add("InitOK");
        events.Close += () => log.Add("Close");

        ((IDisposable)events).Dispose();
        ((IDisposable)events).Dispose();
        control.InitOCX();
        control.ExitOCX();

        // Neither handler runs after Dispose, and no sink is left on the control.
        Assert.Empty(log);
        Assert.Equal(0, SinksReached());
    }

    [Fact]
    public void RemoveTakesOneMatchingSubscriptionAtATime()
    {
        _DUserModeEvents_Event events = Connect();
        _DUserModeEvents_CloseEventHandler twice = () => log.Add("twice");
        events.Close += twice;
        events.Close += twice;
        events.Close += () => log.Add("other");

        // This lambda is a new delegate that equals none of those added, so the removal matches
        // nothing and all three handlers still run.
        events.Close -= () => log.Add("never added");
        control.ExitOCX();
        Assert.Equal(new[] { "twice", "twice", "other" }, log);

        log.Clear();
        // One removal takes only one of the two subscriptions of twice; the other still runs,
        // ahead of other.
        events.Close -= twice;
        control.ExitOCX();
        Assert.Equal(new[] { "twice", "other" }, log);
    }

    [Fact]
    public void SinkIgnoresEventsItWasNotMadeFor()
    {
        _DUserModeEvents_Event events = Connect();
        events.InitOK += ok => log.Add("InitOK");

        // ExitOCX fires Close to every sink, but only InitOK has a handler, so nothing is logged.
        control.ExitOCX();

        Assert.Empty(log);
        // The single sink created for the InitOK handler stays connected.
        Assert.Equal(1, SinksReached());
    }
}
