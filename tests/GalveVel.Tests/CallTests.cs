/*
 * Checks call controls: device-level flags such as off-hook, mute and HID mode; per-call state
 * changes stored by call id; call events sent by the device; and the softphone's connection and
 * focus. A simulated device is created from key=value text, the SDK's calls are checked through
 * stored keys read back with Stub.Get, and device-side events are scripted with Stub.Run. Per-call
 * state is stored as "state muted name number", so each step can be checked as one string.
 */
using System.Linq;
using Xunit;

namespace GalveVel.Tests
{
    public class CallTests
    {
        [Fact]
        public void CallControlsAndHidStateReachTheDevice()
        {
            // A key listed with any value (here 0) marks that control as supported; the second
            // device, attached without these keys, shows the opposite.
            var device = Stub.Attach(50, "name=Desk offhook=0 hold=0 mute=0 ring=0 online=0 hid=1");
            Assert.True(device.IsOffHookSupported() && device.IsHoldSupport() && device.IsMuteSupported() && device.IsRingSupported() && device.IsOnlineSupported());
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetOffHook(true));
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetHold(true));
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetMute(true));
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetRing(true));
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetOnline(true));
            // Online is switched on and then off, so the stored flags end as 1,1,1,1,0.
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetOnline(false));
            Assert.Equal(new[] { "1", "1", "1", "1", "0" }, new[] { "offhook", "hold", "mute", "ring", "online" }.Select(n => Stub.Get(50, n)));

            Assert.True(device.IsYlHidStdHidSupported());
            // With hid=1 the device starts in standard HID mode and can be switched to the other
            // mode.
            Assert.Equal(HidStateDef.STD_HID, device.GetHidWorkingState());
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetHidWorkingState(HidStateDef.YL_HID));
            Assert.Equal(HidStateDef.YL_HID, device.GetHidWorkingState());

            var plain = Stub.Attach(51, "name=Plain");
            Assert.False(plain.IsMuteSupported());
            // A device without the hid key reports NOT_SUPPORTED rather than a default mode.
            Assert.Equal(HidStateDef.NOT_SUPPORTED, plain.GetHidWorkingState());
        }

        [Fact]
        public void CallsGoThroughTheirStatesOnTheDevice()
        {
            var device = Stub.Attach(52, "name=Rcc features=1020,1018");
            var ana = new ContactInfo { Name = "Ana", Number = "101" };
            Assert.Equal(CallReturn.CALL_RETURN_SUCCESS, device.IncomingCall(1, ana));
            // A new incoming call is stored under call.<id> as ringing, unmuted, with the
            // contact's name and number.
            Assert.Equal("ringing 0 Ana 101", Stub.Get(52, "call.1"));
            Assert.Equal(CallReturn.CALL_RETURN_SUCCESS, device.AnswerCall(1));
            Assert.Equal(CallReturn.CALL_RETURN_SUCCESS, device.HoldCall(1, ana));
            Assert.Equal("held 0 Ana 101", Stub.Get(52, "call.1"));
            Assert.Equal(CallReturn.CALL_RETURN_SUCCESS, device.ResumeCall(1));
            Assert.Equal(CallReturn.CALL_RETURN_SUCCESS, device.MuteCall(1));
            Assert.Equal(CallReturn.CALL_RETURN_SUCCESS, device.UpdateContact(1, new ContactInfo { Name = "Ben", Number = "102" }));
            // The mute flag set by MuteCall stays at 1 when UpdateContact replaces the name and
            // number.
            Assert.Equal("active 1 Ben 102", Stub.Get(52, "call.1"));
            Assert.Equal(CallReturn.CALL_RETURN_SUCCESS, device.UnmuteCall(1));
            Assert.Equal("active 0 Ben 102", Stub.Get(52, "call.1"));
            Assert.Equal(CallReturn.CALL_RETURN_SUCCESS, device.TerminateCall(1));
            // Terminating the call removes its key entirely, so the lookup returns null.
            Assert.Null(Stub.Get(52, "call.1"));

            Assert.Equal(CallReturn.CALL_RETURN_SUCCESS, device.EnterDialCall(2));
            // A call opened for dialling has no contact yet, so the name and number are stored as
            // dashes.
            Assert.Equal("dialing 0 - -", Stub.Get(52, "call.2"));
            Assert.Equal(CallReturn.CALL_RETURN_SUCCESS, device.OutgoingCall(2, new ContactInfo { Name = "Cy", Number = "103" }));
            Assert.Equal("outgoing 0 Cy 103", Stub.Get(52, "call.2"));
            Assert.Equal(CallReturn.CALL_RETURN_SUCCESS, device.RingBackCall(2));
            Assert.Equal("ringback 0 Cy 103", Stub.Get(52, "call.2"));
            Assert.Equal(CallReturn.CALL_RETURN_SUCCESS, device.AnswerCall(2));
            Assert.Equal("active 0 Cy 103", Stub.Get(52, "call.2"));

            // Each call that takes a contact returns CALL_RETURN_OTHER when given null and leaves
            // the stored state unchanged, as the two checks below show.
            Assert.Equal(CallReturn.CALL_RETURN_OTHER, device.IncomingCall(3, null));
            Assert.Equal(CallReturn.CALL_RETURN_OTHER, device.OutgoingCall(3, null));
            Assert.Equal(CallReturn.CALL_RETURN_OTHER, device.HoldCall(2, null));
            Assert.Equal(CallReturn.CALL_RETURN_OTHER, device.UpdateContact(2, null));
            Assert.Null(Stub.Get(52, "call.3"));
            Assert.Equal("active 0 Cy 103", Stub.Get(52, "call.2"));

            Assert.True(device.IsCallExtendSupported());
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetCallExtend(true));
            Assert.Equal("1", Stub.Get(52, "callextend"));
        }

        [Fact]
        public void CallActionsAndDialledNumbersArriveFromTheDevice()
        {
            Stub.Attach(53, "name=Keypad features=1020");
            var actions = new Recorder<CallActionEventArgs>();
            var dialled = new Recorder<DialNumChangedEventArgs>();
            Stub.Service.CallActionEventInput += actions.Add;
            Stub.Service.DialNumChangedEventInput += dialled.Add;

            // The device reports an action on call 7, and the code 2 comes out as
            // ACALL_ACTION_TERMINATE.
            Stub.Run("callaction 53 7 2");
            var action = actions.Wait(e => e.DeviceId == 53);
            Assert.Equal((7, CallAction.ACALL_ACTION_TERMINATE), (action.CallId, action.Type));
            // Full-width characters in the dialled number must reach the event unchanged, without
            // being normalised to ASCII.
            Stub.Run("dial 53 7 ＋４９１２");
            var number = dialled.Wait(e => e.DeviceId == 53);
            Assert.Equal((7, "＋４９１２"), (number.CallId, number.DialNum));
        }

        [Fact]
        public void TheSoftphoneConnectsToIxmerenConnecterAndFollowsItsFocus()
        {
            // The integration service comes from a new factory, yet its focus events are raised
            // through the shared Stub.Service, which is why the recorder is subscribed there.
            var integration = new ServiceFactory().CreateIntegrationService();
            var focus = new Recorder<SoftPhoneFocusChangeEventArgs>();
            Stub.Service.SoftPhoneFocusChangeInput += focus.Add;

            // An empty GUID is refused, and nothing is connected.
            Assert.False(integration.ConnectToIxmerenConnecter(string.Empty, "TestPhone"));
            Assert.True(integration.ConnectToIxmerenConnecter("5f0c6d1e-guid", "TestPhone"));
            // The library-wide state under id 0 records the application name passed on connect.
            Assert.Equal("TestPhone", Stub.Get(0, "connected"));
            // Connecting raises a focus-gained event, and IsSoftphoneInFocus follows it.
            Assert.NotNull(focus.Wait(e => e.FocusChange));
            Assert.True(integration.IsSoftphoneInFocus());
            integration.SetSoftphoneReady(true);
            Assert.Equal("1", Stub.Get(0, "ready"));

            // The scripted "focus 0" takes the focus away, which must raise a focus-lost event and
            // clear IsSoftphoneInFocus.
            Stub.Run("focus 0");
            Assert.NotNull(focus.Wait(e => !e.FocusChange));
            Assert.False(integration.IsSoftphoneInFocus());
            integration.DisconnectFromIxmerenConnecter();
            Assert.Null(Stub.Get(0, "connected"));
        }
    }
}
