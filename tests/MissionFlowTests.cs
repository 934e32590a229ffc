/*
 * Drives ManageMission through each phase of a mission. Each test calls Start, which builds a
 * fresh scene from optional arguments and runs one frame. The test then calls the handlers as the
 * command loop would, letting time pass with Game.Wait so delayed calls come due. The properties
 * read the scene by the names BuildScene gives. The asserts pin Config.Step and MissionStep for
 * each phase: (5, 0) in free roam, 8 while the loading screen waits, (5, 2) in a mission, (9, 3)
 * on a win, (6, 2) on a loss and 10 while refuelling.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays through the example's own scene and player loop.
public class MissionFlowTests
{
	ManageMission mission;

	void Start(params string[] args)
	{
		Game.BuildScene(args);
		PlayerLoop.Frame(Game.FrameStep);
		mission = Game.Mission;
	}

	static Vector3 Car { get { return Game.Player.transform.position; } set { Game.Player.transform.position = value; } }
	static float MaxSpeed { get { return Game.Player.GetComponent<CarControl>().maxSpeed; } }
	static LoadingMissionGui Loading { get { return GameObject.Find("LoadingMissionBox").GetComponent<LoadingMissionGui>(); } }
	static bool MapActive { get { return GameObject.Find("MapButton").GetComponent<MapGui>().isActive; } }
	static bool WinShows { get { return GameObject.Find("WinBox").GetComponent<WinGui>().isShow; } }
	static bool LostShows { get { return GameObject.Find("LostBox").GetComponent<LostGui>().isShow; } }
	static bool PrefabIn(int id) { return GameObject.Find("M" + id + "-prefab"); }
	static bool MarkersShow { get { return Game.Markers.TrueForAll(m => m.gameObject.activeSelf); } }
	static bool StarsShow { get { return Game.Stars.transform.Cast<Transform>().All(star => star.gameObject.activeSelf); } }
	/// <summary>
	/// Not the same as !StarsShow: a mix of shown and hidden stars fails both.
	/// </summary>
	static bool StarsHidden { get { return Game.Stars.transform.Cast<Transform>().All(star => !star.gameObject.activeSelf); } }

	/// <summary>
	/// The 1.5 s wait, 45 frames, lets the delayed loading screen come up before the launch click.
	/// </summary>
	void Launch(int id)
	{
		mission.PreLaunchMission(Game.Marker(id));
		Game.Wait(1.5f);
		mission.onClickLaunchMission();
	}

	void AssertFreeRoam()
	{
		Assert.Equal((5, 0), (Config.Step, Config.MissionStep));
		Assert.True(Game.Controls.activeSelf && MapActive && MarkersShow && StarsShow);
	}

	[Fact]
	public void StartPutsTheCarAtTheNearestReSpawnAndReadsTheSavedStars()
	{
		// PlayerPrefs reads this file from the working folder, and key mission_20 lands in
		// tabStar[19], index Id - 1; the file stays there for the tests that follow.
		File.WriteAllText("PlayerPrefs.txt", "mission_20=3\n");
		Start();
		Assert.Equal(Game.Marker(20).ReSpawn.position, Car);
		AssertFreeRoam();
		Assert.False(Game.Advert.activeSelf);
		Assert.Equal(3, mission.tabStar[19]);
		Assert.Equal(0, mission.tabStar[0]);
	}

	[Fact]
	public void ReachingAMarkerShowsItsLoadingScreenAfterADelay()
	{
		Start();
		mission.PreLaunchMission(Game.Marker(20));
		Assert.False(Game.Controls.activeSelf);
		Assert.Equal(8, Config.Step);
		Assert.Same(Config.AllMissions[19], Config.currentMISSION);
		// 42 frames are too few for the loading screen and 45 are enough, so its delay lies
		// between.
		Game.Wait(1.4f);
		Assert.False(Loading.isShow);
		Game.Wait(0.1f);
		Assert.Equal((true, 0), (Loading.isShow, Loading.loadingType));
	}

	[Fact]
	public void LaunchSetsTheMissionUp()
	{
		Start();
		Launch(20);
		Assert.Equal(Game.Marker(20).SpawnStart.position, Car);
		Assert.True(PrefabIn(20));
		Assert.False(Game.Traffic.activeSelf || Game.Markers.Exists(m => m.gameObject.activeSelf) || Loading.isShow);
		Assert.True(StarsHidden);
		Assert.False(MapActive);
		Assert.Equal(300f, MaxSpeed);
		Assert.Equal((5, 2), (Config.Step, Config.MissionStep));

		mission.onClickAbortMission();
		// Mission 1's marker keeps Speed_M 0, so the car is back to 120 rather than keeping 300.
		Launch(1);
		Assert.Equal(120f, MaxSpeed);
	}

	[Fact]
	public void AbortReturnsTheCarForEachStep()
	{
		Start();
		// Aborting during the loading step returns the car to where it was before the marker, here
		// x 500, not to a ReSpawn.
		Car = new Vector3(500f, 0f, 0f);
		mission.PreLaunchMission(Game.Marker(20));
		Game.Wait(1.5f);
		Car = new Vector3(1900f, 0f, 0f);
		mission.onClickAbortMission();
		Assert.Equal(new Vector3(500f, 0f, 0f), Car);
		Assert.False(Loading.isShow);
		AssertFreeRoam();

		Launch(20);
		Car = new Vector3(1900f, 0f, 0f);
		mission.onClickAbortMission();
		Assert.Equal(Game.Marker(20).ReSpawn.position, Car);
		Assert.False(PrefabIn(20));
		Assert.True(Game.Traffic.activeSelf);
		Assert.Equal(120f, MaxSpeed);
		AssertFreeRoam();

		// From free roam, abort sends the car at x 1900 to the nearest ReSpawn, marker 6's at
		// (2000, 0, -20).
		Car = new Vector3(1900f, 0f, 0f);
		mission.onClickAbortMission();
		Assert.Equal(Game.Marker(6).ReSpawn.position, Car);
	}

	[Fact]
	public void WinEndsOrRetriesTheMission()
	{
		Start();
		Launch(20);
		// A win leaves this velocity as it was, while a loss sets it to zero.
		Game.Player.transform.rigidbody.velocity = new Vector3(0f, 0f, 10f);
		mission.WinMission();
		Assert.True(WinShows);
		Assert.Equal((9, 3), (Config.Step, Config.MissionStep));
		Assert.False(Game.Controls.activeSelf);
		Assert.Equal(new Vector3(0f, 0f, 10f), Game.Player.transform.rigidbody.velocity);
		mission.onClickWinEndMission();
		Assert.False(WinShows || PrefabIn(20));
		Assert.Equal(120f, MaxSpeed);
		AssertFreeRoam();

		Launch(20);
		mission.WinMission();
		mission.onClickRetryMission();
		Assert.False(WinShows || PrefabIn(20));
		Assert.True(Loading.isShow);
		Assert.Equal(8, Config.Step);
	}

	[Fact]
	public void LostRetriesOrAborts()
	{
		Start();
		Launch(20);
		Game.Player.transform.rigidbody.velocity = new Vector3(0f, 0f, 10f);
		mission.LostMission();
		Assert.True(LostShows);
		Assert.Equal((6, 2), (Config.Step, Config.MissionStep));
		Assert.Equal(Vector3.zero, Game.Player.transform.rigidbody.velocity);
		mission.onClickLostEndRetry();
		Assert.False(LostShows || PrefabIn(20));
		Assert.Equal((true, 8, 1), (Loading.isShow, Config.Step, Config.MissionStep));

		mission.onClickLaunchMission();
		mission.LostMission();
		mission.onClickLostEndAbort();
		Assert.False(LostShows || PrefabIn(20));
		Assert.Equal(Game.Marker(20).ReSpawn.position, Car);
		AssertFreeRoam();

		// The lost screen works from free roam as well: retry sends the car to the nearest ReSpawn
		// and stays in free roam.
		Car = new Vector3(1900f, 0f, 0f);
		mission.LostMission();
		mission.onClickLostEndRetry();
		Assert.Equal(Game.Marker(6).ReSpawn.position, Car);
		AssertFreeRoam();
	}

	[Fact]
	public void RefuelWritesTheMessageThenShowsItsLoadingScreen()
	{
		Start();
		mission.LoadingRefuel();
		Write write = Game.MainCamera.GetComponent<Write>();
		Assert.Equal((true, "Need gas !"), (write.isShow, write.text));
		Assert.Equal(10, Config.Step);
		// 1.8 s is 54 frames, enough to clear the message and bring up the refuel loading screen,
		// type 1.
		Game.Wait(1.8f);
		Assert.False(write.isShow);
		Assert.Equal((true, 1), (Loading.isShow, Loading.loadingType));
		mission.onClickLoadingRefuelEnd();
		Assert.False(Loading.isShow);
		Assert.Equal(5, Config.Step);
		Assert.True(Game.Controls.activeSelf);
	}

	[Theory]
	[InlineData("--direct-win")]
	[InlineData("--direct-lost")]
	public void DirectLaunchRunsTheTestMissionThenEndsIt(string end)
	{
		// --direct-launch puts the car at marker 20's SpawnStart with the mission's settings right
		// after start-up, with no loading screen.
		Start("--direct-launch", "20", end);
		Assert.Equal(Game.Marker(20).SpawnStart.position, Car);
		Assert.Equal((5, 2, 300f), (Config.Step, Config.MissionStep, MaxSpeed));
		Assert.False(PrefabIn(20) || Loading.isShow);
		// 147 frames are too early for the end box chosen by the flag, and 150 are enough.
		Game.Wait(4.9f);
		Assert.False(WinShows || LostShows);
		Game.Wait(0.1f);
		Assert.Equal((end == "--direct-win", end == "--direct-lost"), (WinShows, LostShows));

		mission.onClickAbortMission();
		Assert.Equal(120f, MaxSpeed);
	}
}
