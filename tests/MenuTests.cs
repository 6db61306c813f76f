/*
 * Checks the menu scene end to end. Each fact builds a Session, optionally seeded with stored
 * integer preferences, and feeds Host command lines through Do. It then inspects the menu's
 * objects, the stored PlayerPrefs values and Printed counts of output lines. A "wait s" runs s ×
 * 60 frames, so the timing assertions bracket when a fade or delay finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {
	[Fact]
	public void StartShowsStoredCashWithSeparatorsAndAsksForInterstitialZero() {
		// A stored 12500 shows as "12,500", and the start asks for interstitial 0 once.
		Session session = new Session(("total_cash", 12500));
		Assert.Equal("12,500", session.host.menu.totalCash.text);
		Assert.Equal(1, session.Printed("ConsoliAds interstitial 0"));
	}

	[Fact]
	public void PlayFadesToBikeSelectionAndShowsShowroom() {
		// After 24 frames the main panel is still up; by 36 frames the fade has swapped it for the
		// selection panel and the showroom.
		Session session = new Session().Do("Play", "wait 0.4");
		SelectionController menu = session.host.menu;
		Assert.True(menu.mainPanel.activeSelf);
		session.Do("wait 0.2");
		Assert.False(menu.mainPanel.activeSelf);
		Assert.True(menu.selectionPanel.activeSelf);
		Assert.True(menu.showRoom.activeSelf);
		Assert.Equal(1, session.Printed("ConsoliAds interstitial 1"));
	}

	[Fact]
	public void HorizontalSwipeTurnsGroundAQuarterEased() {
		// A swipe of 150 to the right turns the Ground toward yaw -90. It is part way there a
		// second later and within a degree six seconds later.
		Session session = new Session().Do("Play", "wait 1", "swipe 150 0");
		Assert.Equal(SwipeDirection.Right, SwipeManager.Instance.Direction);
		session.Do("wait 1");
		Transform ground = session.host.menu.showRoom.transform.GetChild(0);
		Assert.InRange(Host.Yaw(ground), -80f, -30f);
		session.Do("wait 5");
		Assert.InRange(Host.Yaw(ground), -90f, -89f);
	}

	[Fact]
	public void SwipeTurnsOnlyPastHundredPixelsAcross() {
		// A swipe of exactly 100 across and a vertical swipe of 300 both leave the Ground at 0. A
		// swipe of 101 to the left turns it to +90.
		Session session = new Session().Do("Play", "wait 1", "swipe 100 0", "swipe 0 300", "wait 2");
		Transform ground = session.host.menu.showRoom.transform.GetChild(0);
		Assert.Equal(0f, Host.Yaw(ground), 3);
		session.Do("swipe -101 0", "wait 6");
		Assert.InRange(Host.Yaw(ground), 89f, 90f);
	}

	[Fact]
	public void SelectBikeShowsItAndLocksBikesOneAndTwoWithTheirPrice() {
		// Bikes 1 and 2 show the lock, the lock button and the prices 10,000 and 20,000. Bike 0
		// shows the select button instead.
		Session session = new Session().Do("Play", "wait 1", "SelectBike 1");
		SelectionController menu = session.host.menu;
		Assert.False(menu.vehicle[0].activeSelf);
		Assert.True(menu.vehicle[1].activeSelf);
		Assert.True(menu.lockImage.activeSelf && menu.lockBtn.activeSelf && !menu.selectBtn.activeSelf);
		Text price = menu.lockBtn.transform.GetChild(0).GetComponent<Text>();
		Assert.Equal("10,000", price.text);
		session.Do("SelectBike 2");
		Assert.False(menu.vehicle[1].activeSelf);
		Assert.Equal("20,000", price.text);
		session.Do("SelectBike 0");
		Assert.True(menu.vehicle[0].activeSelf && !menu.vehicle[2].activeSelf);
		Assert.True(!menu.lockImage.activeSelf && !menu.lockBtn.activeSelf && menu.selectBtn.activeSelf);
	}

	[Fact]
	public void LockClickBuysWithEnoughCashElseOpensNoCashPanel() {
		// 25,000 buys bike 2 at 20,000 and leaves 5,000. The stored lock flag of 1 later brings up
		// the select button.
		Session session = new Session(("total_cash", 25000)).Do("Play", "wait 1", "SelectBike 2", "LockClick");
		SelectionController menu = session.host.menu;
		Assert.Equal(5000, PlayerPrefs.GetInt("total_cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("vehicle_2_lock"));
		Assert.Equal("5,000", menu.totalCash.text);
		session.Do("SelectBike 0", "SelectBike 2");
		Assert.True(menu.selectBtn.activeSelf && !menu.lockBtn.activeSelf);
		// Bike 1's 10,000 is more than the 5,000 left, so the no-cash panel opens, the showroom
		// hides and the cash stays.
		session.Do("SelectBike 1", "LockClick");
		Assert.True(menu.noCashPanel.activeSelf);
		Assert.False(menu.showRoom.activeSelf);
		Assert.Equal(5000, PlayerPrefs.GetInt("total_cash"));
	}

	[Fact]
	public void LockClickNeedsTheExactPrice() {
		// Even without Play, 10,000 buys bike 1 exactly and leaves 0, while 19,999 falls one short
		// of bike 2.
		new Session(("total_cash", 10000)).Do("SelectBike 1", "LockClick");
		Assert.Equal(1, PlayerPrefs.GetInt("vehicle_1_lock"));
		Assert.Equal(0, PlayerPrefs.GetInt("total_cash"));
		Session session = new Session(("total_cash", 19999)).Do("SelectBike 2", "LockClick");
		Assert.Equal(0, PlayerPrefs.GetInt("vehicle_2_lock"));
		Assert.True(session.host.menu.noCashPanel.activeSelf);
	}

	[Fact]
	public void NoCashPanelGrantsCashOnlineAndSaysNoInternetOffline() {
		// Offline, ShowAd shows the no-internet text for about three seconds: it is still there at
		// 2.9 and gone by 3.1, with the cash unchanged.
		Session session = new Session(("total_cash", 3000)).Do("Play", "wait 1", "SelectBike 1", "LockClick", "internet off", "ShowAd", "wait 2.9");
		SelectionController menu = session.host.menu;
		Assert.True(menu.noInternetText.activeSelf && !menu.noCashText.activeSelf);
		session.Do("wait 0.2");
		Assert.True(!menu.noInternetText.activeSelf && menu.noCashText.activeSelf);
		Assert.Equal(3000, PlayerPrefs.GetInt("total_cash"));

		// Online, ShowAd stores 2,000 more at once. The shown total lags until somewhere between
		// 0.7 and 0.9 seconds, and then the panel closes.
		session.Do("internet on", "ShowAd", "wait 0.7");
		Assert.Equal(5000, PlayerPrefs.GetInt("total_cash"));
		Assert.Equal("3,000", menu.totalCash.text);
		Assert.True(menu.showRoom.activeSelf);
		session.Do("wait 0.2");
		Assert.Equal("5,000", menu.totalCash.text);
		Assert.False(menu.noCashPanel.activeSelf);

		// With 5,000 against bike 1, LockClick reopens the panel, and DontShowAd closes it without
		// adding cash.
		session.Do("LockClick", "DontShowAd", "wait 0.9");
		Assert.False(menu.noCashPanel.activeSelf);
		Assert.True(menu.showRoom.activeSelf);
		Assert.Equal(5000, PlayerPrefs.GetInt("total_cash"));
	}

	[Fact]
	public void ModeSelectionSavesBikeAndBackButtonsReturn() {
		Session session = new Session().Do("Play", "wait 1", "SelectBike 2", "ShowModeSelection", "wait 0.6");
		SelectionController menu = session.host.menu;
		// The chosen bike is stored under "prefered_vehicle", spelled that way.
		Assert.Equal(2, PlayerPrefs.GetInt("prefered_vehicle"));
		Assert.True(menu.modePanel.activeSelf && !menu.selectionPanel.activeSelf && !menu.showRoom.activeSelf);
		session.Do("BackToVehicleSelection", "wait 0.6");
		Assert.True(!menu.modePanel.activeSelf && menu.selectionPanel.activeSelf && menu.showRoom.activeSelf);
		session.Do("BackToMain", "wait 0.6");
		Assert.True(menu.mainPanel.activeSelf && !menu.selectionPanel.activeSelf && !menu.showRoom.activeSelf);
	}

	[Fact]
	public void LoadGameSavesModeAndLoadsRaceBehindLoadingBar() {
		// Loading shows its panel and is still in scene 0 after 0.6 seconds. By 1.1 seconds the
		// bar holds at 0.9 and scene 1 has loaded once.
		Session session = new Session().Do("LoadGame 0", "wait 0.6");
		SelectionController menu = session.host.menu;
		Assert.Equal(0, PlayerPrefs.GetInt("current_mode"));
		Assert.True(menu.loadingPanel.activeSelf);
		Assert.Equal(0, session.host.scene);
		session.Do("wait 0.5");
		Assert.Equal(0.9f, menu.slider.fillAmount);
		Assert.Equal(1, session.host.scene);
		Assert.Equal(1, session.Printed("scene 1 loaded"));
	}

	[Fact]
	public void RateAndMoreFunOpenTheAdAddresses() {
		// Each button opens the address that Host set on the ad singleton, once.
		Session session = new Session().Do("Rate", "MoreFun");
		Assert.Equal(1, session.Printed("open https://example.com/rate"));
		Assert.Equal(1, session.Printed("open https://example.com/more-games"));
	}
}
