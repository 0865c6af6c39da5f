/*
 * Checks that the static event classes pass what SendEvent receives on to handlers attached to
 * their static eventHandler field. The notice test shows that the Winlinux and Hpux notice events
 * are separate, so sending on one does not reach the other's subscriber. The callback test
 * attaches one handler to three callback events and traces each SendEvent argument to a field of
 * DpmScenarioCallbakEventArgs. Handlers are removed in finally blocks because eventHandler is
 * static and shared with every other test.
 */
using System.Collections.Generic;
using System.Linq;
using Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper;
using Xunit;

namespace DpmLibWrapper.Tests
{
    /// <summary>
    /// 変更通知とシナリオコールバックの購読者への中継
    /// </summary>
    public class EventTests
    {
        [Fact]
        public void NoticeEventsRelayChangeInfoToSubscribers()
        {
            // The two entries differ in ChgType and NewValue1, so a reordered or partial list
            // would fail the comparison.
            DpmChgInfo[] sent = { new DpmChgInfo { ChgType = 1, NewValue1 = "A" }, new DpmChgInfo { ChgType = 2, NewValue1 = "B" } };
            DpmChgInfo[] winlinux = null;
            DpmChgInfo[] hpux = null;
            DpmNoticeEventHandler onWinlinux = (sender, e) => winlinux = e.ChgInfoList;
            DpmNoticeEventHandler onHpux = (sender, e) => hpux = e.ChgInfoList;
            WinlinuxDpmNoticeEvent.eventHandler += onWinlinux;
            HpuxDpmNoticeEvent.eventHandler += onHpux;
            try
            {
                WinlinuxDpmNoticeEvent.SendEvent(sent);
                // Assert.Equal compares the arrays item by item; the items here are the same
                // DpmChgInfo instances that were sent.
                Assert.Equal(sent, winlinux);
                // Still null, which shows that the Winlinux send did not reach the Hpux
                // subscriber.
                Assert.Null(hpux);
                HpuxDpmNoticeEvent.SendEvent(sent);
                Assert.Equal(sent, hpux);
            }
            finally
            {
                WinlinuxDpmNoticeEvent.eventHandler -= onWinlinux;
                HpuxDpmNoticeEvent.eventHandler -= onHpux;
            }
        }

        [Fact]
        public void ScenarioCallbacksRelayValuesToSubscribers()
        {
            List<DpmScenarioCallbakEventArgs> received = new List<DpmScenarioCallbakEventArgs>();
            // One handler serves all three events, because each one uses the same
            // DpmScenarioCallbackHandler delegate type.
            DpmScenarioCallbackHandler onCallback = (sender, e) => received.Add(e);
            WinlinuxDpmScenarioCallbackEvent.eventHandler += onCallback;
            HpuxDpmScenarioCallbackEvent.eventHandler += onCallback;
            HpuxDpmCreatePramCallbackEvent.eventHandler += onCallback;
            try
            {
                // Argument order, as traced by the assertions below: WebIP, MgnIP, Uuid,
                // MacAddress, Result, ErrCode, ErrMes, CurSnrNo, SnrCnt, CurPhaseNo, PhaseCnt.
                WinlinuxDpmScenarioCallbackEvent.SendEvent("web", "mgn", "uuid-1", "00:11:22:33:44:55", true, 0, "ok", 1, 2, 3, 4);
                HpuxDpmScenarioCallbackEvent.SendEvent("web", "mgn", "uuid-2", "mac", false, 7483, "ng", 5, 6, 7, 8);
                HpuxDpmCreatePramCallbackEvent.SendEvent("web", "mgn", "uuid-3", "mac", true, 0, "", 0, 1, 0, 1);
            }
            finally
            {
                WinlinuxDpmScenarioCallbackEvent.eventHandler -= onCallback;
                HpuxDpmScenarioCallbackEvent.eventHandler -= onCallback;
                HpuxDpmCreatePramCallbackEvent.eventHandler -= onCallback;
            }
            // Expects exactly one entry per SendEvent call, in call order, identified by Uuid.
            Assert.Equal(new[] { "uuid-1", "uuid-2", "uuid-3" }, received.Select(e => e.Uuid));
            DpmScenarioCallbakEventArgs first = received[0];
            // The 0u literal is needed because ErrCode is compared as uint; a plain 0 would make
            // an int tuple that never equals it.
            Assert.Equal(("web", "mgn", "00:11:22:33:44:55", true, 0u, "ok"), (first.WebIP, first.MgnIP, first.MacAddress, first.Result, first.ErrCode, first.ErrMes));
            Assert.Equal((1u, 2u, 3u, 4u), (first.CurSnrNo, first.SnrCnt, first.CurPhaseNo, first.PhaseCnt));
            // A failed callback keeps false, its non-zero code 7483 and its message unchanged; 5
            // and 8 check the first and last counters of that call.
            Assert.Equal((false, 7483u, "ng", 5u, 8u), (received[1].Result, received[1].ErrCode, received[1].ErrMes, received[1].CurSnrNo, received[1].PhaseCnt));
        }
    }
}
