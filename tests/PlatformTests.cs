/*
 * Drives the platform bridge and the in-app billing test screen from outside. Messages sent to the
 * listener's GameObject must come back as typed events or log lines. Clicks at screen points must
 * reach the matching billing call, which is checked through the host's log.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlatformTests : GameTest {
	[Fact]
	public void ListenerRaisesEachCallbackAsItsEvent() {
		List<object> got = new List<object>();
		Action<bool> valid = v => got.Add(v);
		Action<string> text = got.Add;
		// One list collects all three events in the order they fire, so the expected array also
		// checks that order.
		PlatformListener.onPaymentCheckValidEvent += valid;
		PlatformListener.onSigninSuccess += text;
		PlatformListener.onPaymentEvent += text;
		try {
			GameObject go = PlatformListener.Instance.gameObject;
			// The payload is a string: "TRUE" must arrive as true, and "no" as false.
			go.SendMessage("OnPaymentCheckValid", "TRUE");
			go.SendMessage("OnPaymentCheckValid", "no");
			// Sign-in hands its handlers an empty string rather than the sent name, hence the ""
			// in the expected list.
			go.SendMessage("OnSigninSuccess", "player");
			go.SendMessage("OnPayment", "coins");
			// These two have no subscribed event: the first only logs, and the second, with a null
			// payload, must add nothing.
			go.SendMessage("OnRewardAd", "ad");
			go.SendMessage("OnNetworkStateChanged", null);
			Assert.Equal(new object[] { true, false, "", "coins" }, got);
			Assert.Contains("OnRewardAd ad", Host.logs);
		}
		finally {
			// Static events outlive the test, so unsubscribing keeps these handlers from catching
			// later tests' messages.
			PlatformListener.onPaymentCheckValidEvent -= valid;
			PlatformListener.onSigninSuccess -= text;
			PlatformListener.onPaymentEvent -= text;
		}
	}

	[Fact]
	public void TestPurchaseAnswersUnpaidAndQuitStopsBilling() {
		new GameObject("iab").AddComponent<IABUIManager>();
		Host.Click(new Vector2(20, 100));
		Host.Step(frame);
		Assert.Contains("IABAndroid: purchase of android.test.purchased not paid", Host.logs);
		// This point hits quit, which must both end the application and stop billing.
		Host.Click(new Vector2(400, 200));
		Host.Step(frame);
		Assert.True(Host.quit);
		Assert.Contains("IABAndroid.stopBillingService()", Host.logs);
	}

	[Theory]
	[InlineData(480, 800, 20, 10, "init(")]
	[InlineData(480, 800, 20, 290, "purchaseProduct(android.test.item_unavailable)")]
	[InlineData(480, 800, 20, 380, "restoreTransactions()")]
	[InlineData(480, 800, 400, 10, "purchaseProduct(com.prime31.testproduct)")]
	[InlineData(640, 480, 10, 110, "purchaseProduct(android.test.refunded)")]
	[InlineData(640, 480, 500, 60, "enableLogging(True)")]
	public void EachButtonCallsItsBillingAction(int w, int h, float x, float y, string call) {
		// The button layout depends on screen size, so the same action sits at different points on
		// 480x800 and 640x480.
		Host.SetScreen(w, h);
		new GameObject("iab").AddComponent<IABUIManager>();
		Host.Click(new Vector2(x, y));
		Host.Step(frame);
		// Single, not Contains: one click must make exactly one billing call.
		Assert.Single(Host.logs, l => l.StartsWith("IABAndroid." + call));
	}
}
