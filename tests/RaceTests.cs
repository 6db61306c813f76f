/*
 * Drives the race scene through Session, which clears PlayerPrefs, loads the race in a given mode
 * from the menu and then feeds the host command strings: button names, or "wait" followed by
 * seconds. Each test starts a fresh Session and then checks GameController objects, PlayerPrefs
 * values and how often a line was printed. The tests share static state, including PlayerPrefs,
 * Time.timeScale and console output, so Session.cs turns off parallel test runs.
 */
using SWS;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class RaceTests {
	[Fact]
	public void ChallengeKeepsChosenBikeAndStartsAfterCountdown() {
		// With games_played 5 the opponent is agent 1, as in the theory below. Its factor is .20
		// here rather than .30, so the prefered_vehicle setting also changes the factor.
		Session session = Session.Race(1, ("prefered_vehicle", 1), ("games_played", 5));
		GameController race = session.host.race;
		Assert.True(race.vehicle[1].activeSelf && !race.vehicle[0].activeSelf && !race.vehicle[2].activeSelf);
		Assert.False(race.freeCam.activeSelf);
		Assert.True(race.aiAgent[1].activeSelf && !race.aiAgent[0].activeSelf && !race.aiAgent[2].activeSelf);
		Assert.Equal(.20f, race.aiAgent[1].GetComponent<AISpeedController>().inputFactor);
		// Race has already waited 1 s, so this check runs 4.35 s after LoadGame. At that point the
		// countdown is still showing; by 4.55 s the race has started.
		session.Do("wait 3.35");
		Assert.True(race.countDown.activeSelf && !race.start);
		session.Do("wait 0.2");
		Assert.True(!race.countDown.activeSelf && race.start);
	}

	/// <summary>
	/// Tests the tier edges: 3 gives agent 0, 4 to 7 give agent 1 and 8 gives agent 2. At 9 the
	/// agent stays 2 but its factor drops to .25.
	/// </summary>
	[Theory]
	[InlineData(3, 0, .30f)]
	[InlineData(4, 1, .30f)]
	[InlineData(7, 1, .30f)]
	[InlineData(8, 2, .30f)]
	[InlineData(9, 2, .25f)]
	public void OpponentTierChangesAtItsEdges(int gamesPlayed, int agent, float inputFactor) {
		GameController race = Session.Race(1, ("games_played", gamesPlayed)).host.race;
		for (int i = 0; i < 3; i++) {
			// Exactly one of the three agents is active.
			Assert.Equal(i == agent, race.aiAgent[i].activeSelf);
		}
		Assert.Equal(inputFactor, race.aiAgent[agent].GetComponent<AISpeedController>().inputFactor);
	}

	[Fact]
	public void FreeRideSetsEnvironmentsWithoutRidersAndStartsAtOnce() {
		GameController race = Session.Race(0).host.race;
		Assert.False(race.challengeCam.activeSelf);
		Assert.Equal(new[] { false, true, false, true }, System.Array.ConvertAll(race.enviroment, e => e.activeSelf));
		Assert.DoesNotContain(race.aiAgent, agent => agent.activeSelf);
		Assert.True(race.movementButton.activeSelf && race.start);
	}

	[Fact]
	public void ButtonsRideTheBikeOnceStartedAndCamerasFollow() {
		// Forward is held before the start, so the bike is still at z 0 after 1 s.
		Session session = Session.Race(1).Do("ForwardDown", "wait 1");
		GameController race = session.host.race;
		Transform bike = race.vehicle[0].transform;
		Assert.Equal(0f, bike.position.z);
		session.Do("wait 3");
		Assert.True(bike.position.z > 0f);
		// The challenge camera trails 8 units behind the bike in z, compared to 3 decimals.
		Assert.Equal(bike.position.z - 8f, race.challengeCam.transform.position.z, 3);
		// The lowercase command names are meant exactly as written. Releasing forward while
		// holding reverse and right keeps speed below 200 and gives a positive yaw.
		session.Do("Forwardup", "reversdown", "rightdown", "wait 0.5");
		Assert.True(race.vehicle[0].GetComponent<RMCRealisticMotorcycleController>().speed < 200f);
		Assert.True(Host.Yaw(bike) > 0f);

		// Free ride starts at once, so 1 s of forward already moves the bike, and left steering
		// gives a negative yaw.
		session = Session.Race(0).Do("ForwardDown", "leftdown", "wait 1");
		bike = session.host.race.vehicle[0].transform;
		Assert.True(bike.position.z > 0f && Host.Yaw(bike) < 0f);
		// The free camera sits 10 units back along the bike's forward axis.
		Assert.Equal(bike.position.z - bike.forward.z * 10f, session.host.race.freeCam.transform.position.z, 3);
	}

	[Fact]
	public void RidersSlowInTurnsAndTheFirstAtLevelEndFailsTheLevel() {
		// Nothing is pressed, so the player never moves and rider 3 reaches the track end first.
		Session session = Session.Race(1);
		RideUntil(session, 3, 850f);
		Assert.Equal(161f, session.Rider(3).GetComponent<bezierMove>().speed);
		Assert.False(session.host.race.levelFail.activeSelf);
		RideUntil(session, 3, Scenes.trackLength);
		Assert.True(session.host.race.levelFail.activeSelf);
		session.Do("wait 1.1");
		Assert.Equal(1, session.Printed("ConsoliAds interstitial 3"));
		// The other riders keep moving after the level has failed.
		RideUntil(session, 0, 850f);
		Assert.Equal(161f, session.Rider(0).GetComponent<bezierMove>().speed);
	}

	/// <summary>
	/// Checks every 0.1 s of game time and never returns if the rider stops short of z.
	/// </summary>
	static void RideUntil(Session session, int rider, float z) {
		while (session.Rider(rider).position.z < z) {
			session.Do("wait 0.1");
		}
	}

	[Fact]
	public void FirstAtLevelEndWinsCashAndNoFailFollows() {
		// Forward is pressed before the start; 7 s later the player has reached the end first.
		Session session = Session.Race(1).Do("wait 2.6", "ForwardDown", "wait 7");
		GameController race = session.host.race;
		Assert.True(race.finish && race.particleEffect.activeSelf);
		Assert.True(race.vehicle[0].GetComponent<AudioSource>().mute && race.aiAgent[0].GetComponent<AudioSource>().mute);
		Assert.Equal(1, session.Printed("sound win"));
		Assert.True(race.challengeCam.GetComponent<CameraMovement>().stop);
		Assert.Equal(2500, PlayerPrefs.GetInt("total_cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("games_played"));
		session.Do("wait 2.1");
		Assert.True(race.levelWin.activeSelf);
		Assert.Equal(1, session.Printed("ConsoliAds interstitial 4"));
		// The riders pass the track end afterwards, but no fail screen appears.
		session.Do("wait 15");
		Assert.True(session.Rider(0).position.z > Scenes.trackLength && session.Rider(3).position.z > Scenes.trackLength);
		Assert.False(race.levelFail.activeSelf);
		session.Do("MainMenu", "wait 1.5");
		Assert.Equal("2,500", session.host.menu.totalCash.text);

		// The new Session has cleared PlayerPrefs, so the 2500 cash and 1 game come from this
		// OnLevelWin call alone.
		race = Session.Race(0).Do("OnLevelWin").host.race;
		Assert.True(race.freeCam.GetComponent<SmoothFollow>().stop);
		Assert.Equal(2500, PlayerPrefs.GetInt("total_cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("games_played"));
	}

	[Fact]
	public void CoinsSpinAndARiddenCoinSoundsAndGoes() {
		Session session = Session.Race(1);
		Transform coin = CoinRotation.instance.transform;
		float yaw = Host.Yaw(coin);
		session.Do("wait 0.25");
		// The coin turns 50 degrees in 0.25 s, which is 200 degrees per second, checked to 1
		// decimal.
		Assert.Equal(50f, Host.Yaw(coin) - yaw, 1);
		session.Do("wait 2.75", "ForwardDown", "wait 2.5");
		Assert.Equal(3, session.Printed("sound coin"));
		Assert.False(coin.gameObject.activeInHierarchy);
	}

	[Fact]
	public void PauseMutesStopsTimeAndHoldsItsInterstitialUntilResume() {
		Session session = Session.Race(1).Do("wait 3", "ForwardDown", "wait 0.5", "Pause");
		GameController race = session.host.race;
		AudioSource engine = race.vehicle[0].GetComponent<AudioSource>();
		float z = race.vehicle[0].transform.position.z;
		Assert.True(engine.mute && race.aiAgent[0].GetComponent<AudioSource>().mute && race.levelPause.activeSelf);
		session.Do("wait 3");
		// With a time scale of 0 the bike stays where it was, and the interstitial line is not
		// printed until 1.1 s after Resume.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(z, race.vehicle[0].transform.position.z);
		Assert.Equal(0, session.Printed("ConsoliAds interstitial 2"));
		session.Do("Resume", "wait 1.1");
		Assert.True(!engine.mute && !race.levelPause.activeSelf && race.vehicle[0].transform.position.z > z);
		Assert.Equal(1, session.Printed("ConsoliAds interstitial 2"));
	}

	[Fact]
	public void RestartNextAndMainMenuLoadBehindTheLoadingBar() {
		Session session = Session.Race(1).Do("Pause", "Restart");
		GameController first = session.host.race;
		Assert.True(first.loading.activeSelf);
		session.Do("wait 1.5");
		// The loading bar stops at 0.9 and a new GameController replaces the old one. The time
		// scale that Pause had stopped is back to 1.
		Assert.Equal(0.9f, first.slider.fillAmount);
		Assert.NotSame(first, session.host.race);
		Assert.Equal(1f, Time.timeScale);
		GameController second = session.host.race;
		session.Do("OnNext", "wait 1.5");
		Assert.NotSame(second, session.host.race);
		session.Do("MainMenu", "wait 1.5");
		Assert.Equal(0, session.host.scene);
	}
}
