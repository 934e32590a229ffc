/*
 * Runs the mission lifecycle for the player's car. It finds scene objects by name in Awake, then
 * moves through pre-launch, the loading screen, the running mission, win or loss, and back to free
 * driving. Each transition sets the shared Config.Step and Config.MissionStep values, toggles the
 * control overlay and Config.showGUI, and shows or hides the loading, win and lost panels.
 * Starting a mission teleports the car, hides all mission markers, instantiates the mission prefab
 * from Resources, and applies the mission's speed and hidden-object overrides; ClearMission and
 * SpawnCar undo these. Star results saved in PlayerPrefs are reloaded into tabStar whenever the
 * markers are shown again.
 */
using UnityEngine;

public class ManageMission : MonoBehaviour {
	
	StartMission[] allMission;
	public Material StarOn;
	public Material StarOff;
	PlayerMove playerMove;
	LoadingMissionGui myLoadingMissionGui;
	WinGui myWinGui;
	LostGui myLostGui;
	public StartMission currentMissionStart;
	GameObject allControl;
	Quaternion lastRot;
	Vector3 lastPos;
	Transform myPlayer;
	Write myWrite;
	MapGui myMap;
	CarControl myCarControl;
	StarsMain starsMain;

	/// <summary>
	/// This is indexed by position in Config.AllMissions and filled from the PlayerPrefs key
	/// "mission_" plus each mission's Id, with 0 when nothing is saved.
	/// </summary>
	public int[] tabStar;
	
	[Header("DEBUG")]
	public bool DirectLaunch = false;
	public StartMission TestMission;
	public bool DontSpawnMission = false;
	public bool DirectWin = false;
	public bool DirectLost = false;
	
	void Awake(){
		
		myMap = GameObject.Find("MapButton").GetComponent<MapGui>();
		allMission = GetComponentsInChildren<StartMission>();
		myPlayer = GameObject.Find("Player").transform;
		playerMove = myPlayer.GetComponent<PlayerMove>();
		myLoadingMissionGui = GameObject.Find("LoadingMissionBox").GetComponent<LoadingMissionGui>();
		myWinGui = GameObject.Find("WinBox").GetComponent<WinGui>();
		myLostGui = GameObject.Find("LostBox").GetComponent<LostGui>();
		allControl = GameObject.Find("AllControls");
		myWrite = GameObject.Find("Main Camera").GetComponent<Write>();
		myCarControl = myPlayer.GetComponent<CarControl>();
		starsMain = GameObject.Find("MainStars").GetComponent<StarsMain>();
		
		if(DirectLaunch)
		{
			// On the debug path, the mission comes from the Inspector's TestMission, and Invoke
			// can fire WinMission or LostMission five seconds later.
			currentMissionStart = TestMission;
			Config.currentMISSION = Config.AllMissions[Utils.MissionGetPosFromId(currentMissionStart.ID)];
			Config.nbMission = currentMissionStart.nbMission;
			if(DirectWin)
				Invoke("WinMission",5f);
			if(DirectLost)
				Invoke("LostMission",5f);
		}
		// Config.AllMissions must already be built, because its Count fixes the size of the star
		// table.
		tabStar = new int[Config.AllMissions.Count];
		SetStarTab();
		
		IAS_Manager.Instance.ResetMainBanners();
		GameObject.Find("IASAdvertWinLost").SetActive(false);
	}
	
	void Start(){
		if(DirectLaunch){
			onClickLaunchMission();
		}else{
			if(!DontSpawnMission)
				SpawnCar(null, false);
		}
	}
	
	void SetStarTab(){
		for(int i = 0; i < Config.AllMissions.Count; i++)
		{
			int star = PlayerPrefs.GetInt("mission_" + Config.AllMissions[i].Id.ToString(), 0);
			tabStar[i] = star; 
		}
	}
	
	public void PreLaunchMission(StartMission thisMission)
	{
		allControl.SetActive(false);
		Config.showGUI = false;
		// Step 8 with mission step 1 marks the pre-launch phase. Invoke then waits 1.5 seconds
		// before LaunchLoadingMission shows the loading panel.
		Config.MissionStep = 1;
		Config.Step = 8;	

		audio.Play();
		
		currentMissionStart = thisMission;
		
		Config.currentMISSION = Config.AllMissions[Utils.MissionGetPosFromId(thisMission.ID)];
		Config.nbMission = thisMission.nbMission;
		
		playerMove.Reset(false);
		Invoke("LaunchLoadingMission",1.5f);		
	}
	
	void LaunchLoadingMission()
	{
		//On stocke ou se trouve le joueur
		lastRot = myPlayer.rotation;
		// This saved pose is what onClickAbortMission restores when the player leaves from the
		// loading screen (Step 8).
		lastPos = myPlayer.position;
		myLoadingMissionGui.showLoadingMission(true, 0);
		myWrite.Clear();
	}
		
	public void onClickLaunchMission()
	{	
		//googleAnalytic report
		GoogleAnalytics.Instance.LogScreen ("Mission "+Config.nbMission);
		
		myPlayer.rotation = currentMissionStart.SpawnStart.rotation;
		myPlayer.position = currentMissionStart.SpawnStart.position;
		
		myLoadingMissionGui.showLoadingMission(false, 0);
		
		ActiveAllMissions(false);
		Config.Step = 5;	
		Config.MissionStep = 2;
		allControl.SetActive(true);
		Config.showGUI = true;
		
		if(!DirectLaunch){
			GameObject tempLoadMission = (GameObject)Instantiate(Resources.Load("mission/M" + currentMissionStart.ID + "-prefab"));
			// Instantiate appends "(Clone)" to the name, so this rename is what lets ClearMission
			// find the prefab again with GameObject.Find. In DirectLaunch mode no prefab is
			// loaded.
			tempLoadMission.name = "M" + currentMissionStart.ID + "-prefab";
		}
		
		SetupMission(true);
		myMap.isActive = false;
	}
		
	public void onClickAbortMission()
	{
		// There are three cases. During loading (Step 8) the car returns to the pose saved before
		// the mission; during a mission it respawns at that mission's ReSpawn and the mission
		// setup is undone; otherwise it goes to the nearest respawn point.
		if(Config.Step == 8)
		{
			SpawnCar(null, true);
			myLoadingMissionGui.showLoadingMission(false, 0);
		}
		else if(Config.MissionStep!=0){
			SpawnCar(currentMissionStart, false);
			ClearMission();	
		}else{
			SpawnCar(null, false);
		}
	}
	
	void ClearMission(){
		SetupMission(false);
		Destroy(GameObject.Find("M" + currentMissionStart.ID + "-prefab"));
		myMap.isActive = true;
	}
	
	public void SpawnCar(StartMission spawn, bool spawnLastPos)
	{
		if(spawnLastPos)
		{
			myPlayer.rotation = lastRot;
			myPlayer.position = lastPos;
			// In every branch the camera height is set 30 units above the spawn point.
			Camera.main.GetComponent<CameraMove>().currentHeight = lastPos.y + 30f;
		}
		else if(spawn)
		{
			//replace on the track at spawn position
			myPlayer.rotation = spawn.ReSpawn.rotation;
			myPlayer.position = spawn.ReSpawn.position;
			Camera.main.GetComponent<CameraMove>().currentHeight = spawn.ReSpawn.position.y + 30f;
		}
		else
		{
			//replace on track to the nearest spawn of the map;
			float minDist = 10000f;
			// The search starts from the first marker, so allMission must be non-empty, and that
			// marker is kept if no other is nearer than 10000 by Utils.DistanceFast.
			Transform foundTrans = allMission[0].ReSpawn;
			foreach(StartMission tempMiss in allMission)
			{
				float tempDist = Utils.DistanceFast(myPlayer.position , tempMiss.ReSpawn.position);
				if(tempDist<minDist)
				{
					minDist = tempDist;
					foundTrans = tempMiss.ReSpawn;
				}
			}
			myPlayer.rotation = foundTrans.rotation;
			myPlayer.position = foundTrans.position;
			Camera.main.GetComponent<CameraMove>().currentHeight = foundTrans.position.y + 30f;
			Config.refreshObjectQuality = true;
		}
		
		Config.refreshObjectQuality = true;
		myWrite.Clear();
		Config.Step = 5;
		// MissionStep 0 marks free driving; onClickLostEndRetry and onClickAbortMission test it to
		// tell a lost mission from a crash outside one.
		Config.MissionStep = 0;

		
		ActiveAllMissions(true);
		
		playerMove.Reset(false);
		allControl.SetActive(true);
		Config.showGUI = true;
		myPlayer.rigidbody.velocity = Vector3.zero;
		myPlayer.rigidbody.angularVelocity = Vector3.zero;
	}
	
	public void WinMission()
	{
		Config.Step = 9;
		Config.MissionStep = 3;
		myWinGui.showWin(true);
		playerMove.Reset(true);
		allControl.SetActive(false);
		Config.showGUI = false;
	}
	
	public void onClickWinEndMission()
	{
		myWinGui.showWin(false);
		ClearMission();
		myWrite.Clear();
		Config.Step = 5;
		Config.MissionStep = 0;
		ActiveAllMissions(true);
		
		allControl.SetActive(true);
		Config.showGUI = true;
	}
	
	public void LostMission()
	{
		// MissionStep is left unchanged so that onClickLostEndRetry can tell whether a mission was
		// running.
		Config.Step = 6;
		allControl.SetActive(false);
		Config.showGUI = false;
		playerMove.Reset(false);
		myLostGui.showLost(true);
	}
	
	public void onClickLostEndRetry()
	{
		myLostGui.showLost(false);
		if(Config.MissionStep !=0)
		{
			RetryMission();
		}
		else{
			SpawnCar(null, false);
		}
		
	}
	
	public void onClickLostEndAbort()
	{
		myLostGui.showLost(false);
		onClickAbortMission();
	}
		
	public void onClickRetryMission()
	{
		myWinGui.showWin(false);
		RetryMission();
	}
	
	/// <summary>
	/// This reuses the loading path: it clears the current mission's prefab and overrides, then
	/// returns to step 8 with the loading panel shown.
	/// </summary>
	void RetryMission(){
		ClearMission();
		Config.MissionStep = 1;
		Config.Step = 8;
		LaunchLoadingMission();
	}
	
	public void LoadingRefuel()
	{
		allControl.SetActive(false);
		Config.showGUI = false;
		Config.Step = 10;
		playerMove.Reset(false);
		myWrite.ecrireLimit(true,"Need gas !");
		Invoke("LoadingFuelStart",1.8f);
	}
	
	/// <summary>
	/// This runs 1.8 seconds after LoadingRefuel, removing the "Need gas !" text before showing
	/// loading panel mode 1.
	/// </summary>
	void LoadingFuelStart()
	{
		myWrite.ecrireLimit(false,"");
		myLoadingMissionGui.showLoadingMission(true, 1);
	}
	
	public void onClickLoadingRefuelEnd()
	{
		myLoadingMissionGui.showLoadingMission(false, 1);
		Config.Step = 5;
		Config.MissionStep = 0;
		allControl.SetActive(true);
		Config.showGUI = true;
	}
	
	void ActiveAllMissions(bool yes)
	{
		if(yes)
		{
			// Star counts are reloaded before the markers reappear, so they reflect the current
			// PlayerPrefs values.
			SetStarTab();
			foreach(StartMission oneMission in allMission)
			{
				oneMission.gameObject.SetActive(true);
			}
		}else{
			foreach(StartMission oneMission in allMission)
			{
				oneMission.gameObject.SetActive(false);
			}
		}
		
		starsMain.ActiveAllStars(yes);
	}
	
	float old_speed;
	
	void SetupMission(bool setup)
	{
		if(setup)
		{
			// The car's maxSpeed is stored on every setup so the teardown branch can put it back.
			// It is restored only when Speed_M is non-zero, the same test that decided whether to
			// override it.
			old_speed = myCarControl.maxSpeed;
			if(currentMissionStart.HideObject_M != null)
			{
				foreach(GameObject obj in currentMissionStart.HideObject_M)
				{
					obj.SetActive(false);
				}
			}
			if(currentMissionStart.Speed_M != 0f)
			{
				myCarControl.maxSpeed = currentMissionStart.Speed_M;
			}
		}
		else
		{
			if(currentMissionStart.HideObject_M != null)
			{
				foreach(GameObject obj in currentMissionStart.HideObject_M)
				{
					obj.SetActive(true);
				}
			}
			if(currentMissionStart.Speed_M != 0f)
			{
				myCarControl.maxSpeed = old_speed;
			}
		}
	}
}
