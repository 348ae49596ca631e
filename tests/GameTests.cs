/*
 * Drives each game feature through Program.Begin and Program.Do as a player would, and checks the
 * screen text they return. Every test starts from Begin or Level, because Program,
 * GameObject.scene and the scripts' static fields outlive a test. Level stops the two real timers.
 * Tick then calls a timer's handler directly and runs one frame, so that only counted ticks move
 * the clock or the fire.
 */
using System;
using System.IO;
using System.Reflection;
using System.Timers;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job driven through the start's own commands and screen, as a player drives it.
/// </summary>
public class GameTests {

	/// <summary>
	/// Starts the level from the menu with its real clock and fire timers stopped, so that only a
	/// test's own ticks count.
	/// </summary>
	static string Level (int n) {
		Program.Begin ();
		string screen = Program.Do ("click StartLevel" + n);
		foreach (object script in new object[] { Find<TimeManager> ("Time"), Find<FireScript> ("Fire") }) {
			// The flags include both Static and Instance, so aTimer is found either way. GetValue
			// ignores the script argument when the field is static.
			FieldInfo timer = script.GetType ().GetField ("aTimer", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
			((Timer) timer.GetValue (script)).Stop ();
		}
		return screen;
	}

	static T Find<T> (string name) where T : class {
		return GameObject.Find (name).GetComponent<T> ();
	}

	static string Tick (ElapsedEventHandler onTimedEvent, int times) {
		for (int i = 0; i < times; i++) {
			// The handlers are called with a null sender and null arguments.
			onTimedEvent (null, null);
		}
		// Sleeping zero seconds still runs one frame, so the ticks' effects reach the screen.
		return Program.Do ("wait 0");
	}

	[Fact]
	public void MenuButtonsLoadTheirLevelsAndExitGameEndsTheProgram () {
		// StartsWith compares case-sensitively, so each scene must load under exactly this name.
		string[] levels = { "Level1", "level2", "Level3", "level4" };
		for (int n = 1; n <= 4; n++) {
			Assert.Contains ("cursor shown", Program.Begin ());
			string screen = Program.Do ("click StartLevel" + n);
			Assert.StartsWith ("[" + levels [n - 1] + "]", screen);
			Assert.Contains ("cursor hidden", screen);
		}
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		// If that click makes Application.quitting true, Main's loop stops before reading the
		// second line, so "[Level1]" never appears.
		Console.SetIn (new StringReader ("click ExitGame\nclick StartLevel1\n"));
		Console.SetOut (printed);
		Program.Main ();
		Console.SetOut (console);
		Assert.DoesNotContain ("[Level1]", printed.ToString ());
	}

	[Fact]
	public void AnEnemyHarmsOnceUntilThePlayerLeavesIt () {
		Assert.Contains ("Energie: 100", Level (1));
		Assert.Contains ("Energie: 90", Program.Do ("enter Enemy"));
		// A second enter without a leave does no harm.
		Assert.Contains ("Energie: 90", Program.Do ("enter Enemy"));
		Program.Do ("leave Enemy");
		Assert.Contains ("Energie: 80", Program.Do ("enter Enemy"));
	}

	[Fact]
	public void HazardsKillAndTheRespawnResetsEnergyScoreAndCoins () {
		foreach (string hazard in new[] { "Spike", "Axt", "Stone", "Fire" }) {
			Level (1);
			Program.Do ("enter Enemy");
			// The order Energie then Münzen follows Build, which creates Health before Score,
			// because Screen lists Texts in scene order.
			Assert.Contains ("Energie: 90\nMünzen: 1 / 3", Program.Do ("enter Coin1"));
			if (hazard == "Fire") {
				// The unlit fire does no harm; three ticks light it first.
				Assert.Contains ("Energie: 90\nMünzen: 1 / 3", Program.Do ("enter Fire"));
				Tick (Find<FireScript> ("Fire").OnTimedEvent, 3);
			}
			Assert.Contains ("Energie: 100\nMünzen: 0 / 3", Program.Do ("enter " + hazard));
			// Find only returns active objects, so this shows the respawn brought the coin back.
			Assert.NotNull (GameObject.Find ("Coin1"));
		}
	}

	[Fact]
	public void CoinsCountAndAddTimeAndTheLastOpensTheExitToTheMenu () {
		Level (1);
		for (int i = 1; i <= 3; i++) {
			// The check comes before each coin, so Exit stays solid until all three are taken.
			Assert.Equal ("Exit is solid\n", Program.Do ("enter Exit"));
			Assert.Contains ("Münzen: " + i + " / 3", Program.Do ("enter Coin" + i));
			// Each coin adds ten seconds and each tick takes one away. For i = 1, 60 + 10 − 1
			// gives 69 seconds, which shows as "01:09".
			Assert.Contains (TimeSpan.FromSeconds (60 + 9 * i).ToString (@"mm\:ss"), Tick (Find<TimeManager> ("Time").OnTimedEvent, 1));
		}
		int cleared = menüScripts.level;
		Assert.StartsWith ("[Menü]", Program.Do ("enter Exit"));
		Assert.Equal (cleared + 1, menüScripts.level);
	}

	[Fact]
	public void TheMapCostsFiveEnergyToOpenAndNothingToClose () {
		Assert.Contains ("map hidden", Level (1));
		string screen = Program.Do ("key M");
		Assert.Contains ("Energie: 95", screen);
		Assert.Contains ("map shown", screen);
		screen = Program.Do ("key M");
		Assert.Contains ("Energie: 95", screen);
		Assert.Contains ("map hidden", screen);
	}

	[Fact]
	public void TheClockCountsDownPausesAndRespawnsThePlayerAtZero () {
		Assert.Contains ("01:00", Level (1));
		Assert.Contains ("00:59", Tick (Find<TimeManager> ("Time").OnTimedEvent, 1));
		// Levels 2 and 4 show no clock.
		Assert.DoesNotMatch (@"\d\d:\d\d", Level (2));
		Assert.DoesNotMatch (@"\d\d:\d\d", Level (4));
		Assert.Contains ("05:00", Level (3));
		Assert.Contains ("04:59", Tick (Find<TimeManager> ("Time").OnTimedEvent, 1));
		Assert.Contains ("time scale 0", Program.Do ("key P"));
		Assert.Contains ("time scale 1", Program.Do ("key P"));
		Level (1);
		Program.Do ("enter Enemy");
		// After 60 ticks from 01:00 the clock reaches zero. That respawns the player with full
		// energy, no coins and a fresh minute.
		Assert.Contains ("Energie: 100\nMünzen: 0 / 3\n01:00", Tick (Find<TimeManager> ("Time").OnTimedEvent, 60));
	}

	[Fact]
	public void EscapeLeavesTheLevelForTheMenu () {
		Level (1);
		// The menu has no Text, so the cursor line follows its name at once.
		Assert.StartsWith ("[Menü]\ncursor shown", Program.Do ("key Escape"));
		Level (3);
		Program.Do ("key P");
		// Leaving a paused level resets the time scale, and the next level's P pauses again.
		Assert.Contains ("time scale 1", Program.Do ("key Escape"));
		Program.Do ("click StartLevel1");
		Assert.Contains ("time scale 0", Program.Do ("key P"));
	}

	[Fact]
	public void OneEnemyChasesThePlayerAndThePatrolPicksAWaypointAtEach () {
		string screen = Level (1);
		Assert.Contains ("Enemy heads for Player", screen);
		Assert.Matches ("Patrol heads for Waypoint[12]", screen);
		Find<EnemyScript> ("Patrol").target = GameObject.Find ("Player");
		Assert.Contains ("Patrol heads for Player", Program.Do ("wait 0"));
		// The third word makes Patrol the one that enters, so it picks a waypoint again.
		Assert.Matches ("Patrol heads for Waypoint[12]", Program.Do ("enter Waypoint1 Patrol"));
	}

	[Fact]
	public void TheFireBurnsWithItsLightAfterThreeTicks () {
		Assert.Contains ("fire out, light off", Level (1));
		Assert.Contains ("fire burning, light on", Tick (Find<FireScript> ("Fire").OnTimedEvent, 3));
	}

	[Fact]
	public void TheStoneFallsWhenItsZoneIsEntered () {
		Assert.Contains ("stone still", Level (1));
		Assert.Contains ("stone falling", Program.Do ("enter StoneZone"));
	}

	[Fact]
	public void TheRespawnResetsTheStoneTrap () {
		Level (1);
		Program.Do ("enter StoneZone");
		Assert.Contains ("stone still", Program.Do ("enter Stone"));
		Assert.Contains ("stone falling", Program.Do ("enter StoneZone"));
	}

	[Fact]
	public void AReplayedLevelCountsOneSecondASecond () {
		Program.Begin ();
		Program.Do ("click StartLevel1");
		Program.Do ("key Escape");
		string screen = Program.Do ("click StartLevel1");
		// The real timer runs here, so the loop polls every 0.05 s for up to 10 s. Seeing 00:59
		// rather than a lower time shows the replay counts once per second.
		for (int i = 0; i < 200 && screen.Contains ("01:00"); i++) {
			screen = Program.Do ("wait 0.05");
		}
		Assert.Contains ("00:59", screen);
	}

	[Fact]
	public void TheSoundZonePlaysOnEnteringAndStaysSilentAfterLeaving () {
		Level (1);
		Assert.Contains ("sound playing", Program.Do ("enter SoundZone"));
		Assert.Contains ("sound silent", Program.Do ("leave SoundZone"));
		Assert.Contains ("sound silent", Program.Do ("enter SoundZone"));
	}

	[Fact]
	public void DecreaseHealthIgnoresNothingAndMoreThanIsLeft () {
		PlayerInteraction.currenthealth = 3;
		PlayerInteraction.decreaseHealth (0);
		// Neither zero nor more than the 3 left changes the health.
		PlayerInteraction.decreaseHealth (4);
		Assert.Equal (3, PlayerInteraction.currenthealth);
		PlayerInteraction.decreaseHealth (3);
		Assert.Equal (0, PlayerInteraction.currenthealth);
	}
}
