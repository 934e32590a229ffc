/*
 * Builds one scene and drives it from standard input. Main calls BuildScene and runs one frame so
 * every behaviour gets Awake and Start. It then prints the terrain, camera and render settings and
 * reads commands one line at a time: wait, move, PreLaunchMission with a marker id, or a
 * ManageMission method listed in Handlers. Each accepted command is followed by State, a summary
 * read back from the scene. The static fields hold what BuildScene makes and are also read by
 * Marker, Wait, State and the tests, so BuildScene must run first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the host's part, as Unity does in the game: loads the scene, runs the player loop, and
/// turns typed commands into the player's taps on ManageMission.
/// </summary>
public static class Game
{
	/// <summary>
	/// Length of one frame in seconds; Wait turns seconds into frames with it, so 1.5 s is 45
	/// frames.
	/// </summary>
	public const float FrameStep = 1f / 30f;
	/// <summary>
	/// Public ManageMission methods that take no arguments; a first word found here is called on
	/// Mission by reflection, and any other unmatched word is reported as unknown.
	/// </summary>
	static readonly string[] Handlers = { "onClickLaunchMission", "onClickAbortMission", "WinMission", "onClickWinEndMission", "onClickRetryMission",
		"LostMission", "onClickLostEndRetry", "onClickLostEndAbort", "LoadingRefuel", "onClickLoadingRefuelEnd" };

	public static ManageMission Mission;
	public static List<StartMission> Markers;
	public static GameObject Player, MainCamera, Controls, Stars, Advert, Traffic;

	public static void Main(string[] args)
	{
		BuildScene(args);
		// Runs Awake and then Start on the new behaviours, so the values printed next are those
		// left after start-up.
		PlayerLoop.Frame(FrameStep);
		Terrain terrain = UnityEngine.Object.FindObjectsOfType<Terrain>()[0];
		Camera camera = MainCamera.GetComponent<Camera>();
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "quality {0}: pixelError {1} basemap {2} trees {3} billboard {4} crossFade {5} detailDensity {6} detailDistance {7} | farClip {8} {9} | fog {10} anisotropic {11} | ObjectDistance {12}",
			Config.Quality, terrain.heightmapPixelError, terrain.basemapDistance, terrain.treeDistance, terrain.treeBillboardDistance, terrain.treeCrossFadeLength,
			terrain.detailObjectDensity, terrain.detailObjectDistance, camera.farClipPlane, camera.renderingPath, RenderSettings.fog, QualitySettings.anisotropicFiltering, Config.ObjectDistance));
		Console.WriteLine(State());
		string line;
		int id;
		while((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0)
				continue;
			if(words[0] == "wait" && words.Length == 2)
				Wait(Number(words[1]));
			else if(words[0] == "move" && words.Length == 4)
				Player.transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
			else if(words[0] == "PreLaunchMission" && words.Length == 2 && int.TryParse(words[1], out id) && Marker(id))
				Mission.PreLaunchMission(Marker(id));
			else if(Handlers.Contains(words[0]))
				typeof(ManageMission).GetMethod(words[0]).Invoke(Mission, null);
			else
			{
				Console.WriteLine("unknown command or marker: " + line);
				// Skips the State print, so only an accepted command is followed by the state.
				continue;
			}
			Console.WriteLine(State());
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Builds the scene as Unity would load it, and sets what Unity keeps in saved settings and the
	/// inspector from the start arguments: --quality N, --direct-launch ID, --dont-spawn,
	/// --direct-win, --direct-lost.
	/// </summary>
	public static void BuildScene(params string[] args)
	{
		InitMissions.setAllMissions();
		// Destroys every object of the previous scene and drops its pending Invoke calls, so each
		// BuildScene starts from an empty scene.
		PlayerLoop.NewScene();
		Player = new GameObject("Player");
		// The tests expect start-up to move the car to marker 20's ReSpawn at (1000, 0, -20):
		// about 102 m from here, against about 900 and 1100 for markers 1 and 6.
		Player.transform.position = new Vector3(900f, 0f, 0f);
		Player.AddComponent<Rigidbody>();
		Player.AddComponent<PlayerMove>();
		Player.AddComponent<CarControl>().maxSpeed = 120f;
		MainCamera = new GameObject("Main Camera");
		MainCamera.tag = "MainCamera";
		MainCamera.AddComponent<Camera>();
		MainCamera.AddComponent<Write>();
		MainCamera.AddComponent<CameraMove>();
		new GameObject("MapButton").AddComponent<MapGui>();
		new GameObject("LoadingMissionBox").AddComponent<LoadingMissionGui>();
		new GameObject("WinBox").AddComponent<WinGui>();
		new GameObject("LostBox").AddComponent<LostGui>();
		Controls = new GameObject("AllControls");
		Stars = new GameObject("MainStars");
		Stars.AddComponent<StarsMain>();
		for(int i = 1; i <= 3; i++)
			Child("Star" + i, Stars.transform, new Vector3(100f * i, 0f, 200f));
		Advert = new GameObject("IASAdvertWinLost");
		Traffic = new GameObject("Traffic");
		GameObject missions = new GameObject("Missions");
		missions.AddComponent<AudioSource>();
		Mission = missions.AddComponent<ManageMission>();
		// Three markers of the catalogue's missions, 1000 m apart.
		int[] ids = { 1, 20, 6 };
		Markers = new List<StartMission>();
		// Marker i sits at x = 1000 i, with SpawnStart 50 m ahead in z and ReSpawn 20 m behind;
		// for marker 20 they are (1000, 0, 50) and (1000, 0, -20).
		for(int i = 0; i < ids.Length; i++)
		{
			StartMission marker = Child("Marker" + ids[i], missions.transform, new Vector3(1000f * i, 0f, 0f)).AddComponent<StartMission>();
			marker.ID = ids[i];
			marker.nbMission = i + 1;
			marker.SpawnStart = Child("SpawnStart", marker.transform, new Vector3(1000f * i, 0f, 50f)).transform;
			marker.ReSpawn = Child("ReSpawn", marker.transform, new Vector3(1000f * i, 0f, -20f)).transform;
			Markers.Add(marker);
		}
		// Only marker 20 hides Traffic and raises the top speed to 300; the other two keep Speed_M
		// 0 and so the car's 120.
		Markers[1].HideObject_M = new GameObject[] { Traffic };
		Markers[1].Speed_M = 300f;
		new GameObject("Terrain1").AddComponent<Terrain>();
		new GameObject("Terrain2").AddComponent<Terrain>();
		new GameObject("Quality").AddComponent<ManageQuality>();

		// Reset before parsing so a --quality from an earlier BuildScene in the same process does
		// not carry over; unknown arguments are skipped.
		Config.Quality = 0;
		for(int i = 0; i < args.Length; i++)
		{
			if(args[i] == "--quality")
				Config.Quality = int.Parse(args[++i]);
			else if(args[i] == "--direct-launch")
			{
				Mission.DirectLaunch = true;
				Mission.TestMission = Marker(int.Parse(args[++i]));
			}
			else if(args[i] == "--dont-spawn")
				Mission.DontSpawnMission = true;
			else if(args[i] == "--direct-win")
				Mission.DirectWin = true;
			else if(args[i] == "--direct-lost")
				Mission.DirectLost = true;
		}
	}

	static GameObject Child(string name, Transform parent, Vector3 position)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent;
		child.transform.position = position;
		return child;
	}

	public static StartMission Marker(int id)
	{
		return Markers.FirstOrDefault(m => m.ID == id);
	}

	/// <summary>
	/// Lets that much game time pass, in frames of FrameStep.
	/// </summary>
	public static void Wait(float seconds)
	{
		// Rounds to the nearest whole frame: 1.4 s is 42 frames and 0.1 s is 3, while zero or a
		// negative time runs none.
		for(int frames = (int)Math.Round(seconds / FrameStep); frames > 0; frames--)
			PlayerLoop.Frame(FrameStep);
	}

	static string State()
	{
		LoadingMissionGui loading = GameObject.Find("LoadingMissionBox").GetComponent<LoadingMissionGui>();
		Write write = MainCamera.GetComponent<Write>();
		OneMission current = Config.currentMISSION;
		// Markers and stars show as on only when every one is active; the prefab part looks for an
		// active object named M, the mission Id and -prefab.
		return string.Format("Step {0} MissionStep {1} | mission {2} | car {3} maxSpeed {4}\n"
			+ "  loading {5} | win {6} | lost {7} | message {8} | controls {9} map {10} markers {11} stars {12} | prefab {13} | tabStar {14}",
			Config.Step, Config.MissionStep, current == null ? "none" : current.Id + " " + current.line1, Player.transform.position,
			Player.GetComponent<CarControl>().maxSpeed, loading.isShow ? "on (type " + loading.loadingType + ")" : "off",
			OnOff(GameObject.Find("WinBox").GetComponent<WinGui>().isShow), OnOff(GameObject.Find("LostBox").GetComponent<LostGui>().isShow),
			write.isShow ? "\"" + write.text + "\"" : "none", OnOff(Controls.activeSelf), OnOff(GameObject.Find("MapButton").GetComponent<MapGui>().isActive),
			OnOff(Markers.All(m => m.gameObject.activeSelf)), OnOff(Stars.transform.Cast<Transform>().All(s => s.gameObject.activeSelf)),
			current != null && GameObject.Find("M" + current.Id + "-prefab") ? "in scene" : "none",
			string.Join(",", Mission.tabStar));
	}

	static string OnOff(bool on)
	{
		return on ? "on" : "off";
	}
}
