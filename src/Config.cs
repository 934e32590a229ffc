/*
 * Holds game-wide state in static fields that scripts read and write without holding references to
 * each other. It also defines OneMission, the record for one mission's star thresholds, option
 * values and display texts. InitMissions fills AllMissions, and ManageMission picks currentMISSION
 * from that list and moves Step and MissionStep through loading, driving, win and loss.
 * ManageQuality writes ObjectDistance and drives refreshObjectQuality. Static values last across
 * scene loads, so they act as shared state for the whole run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The defaults here apply to any field a mission leaves unset: mission 2 in InitMissions sets only
/// star2 = 65, so its star3 stays 20 and both signs stay "&lt;=".
/// </summary>
public class OneMission
{
	//WIN CONFIG ------------------
	public string starmsg;
	public string starunite;
	/// <summary>
	/// Each threshold has a comparison string beside it, and InitMissions sets them in pairs such
	/// as 9 with "=" and 7 with "&gt;=".
	/// </summary>
	public float star3 = 20f;
	public string starsigne3 = "<=";
	public float star2 = 30f;
	public string starsigne2 = "<=";
	/// <summary>
	/// The option values are set per mission alongside Type; mission 16 sets opt2 = 1, while
	/// mission 15 leaves it at this default of 20.
	/// </summary>
	public float opt1 = 2f;
	public float opt2 = 20f;
	public float opt3 = 0f;
	public float opt4 = 0f;
	public float opt5 = 0f;
	public int Type = 0;
	public int TypeSB = 0; //0 class 1 delete component 
	//-------------------------------------
	//ID MISSION----------------------
	public int Id;
	public bool HasSB = false;
	//--------------------------------------------
	public string line1;
	public string line2;

	public string introCam1;
	public string introCam2;
	public string introCam3;
}

public class Config {

	//--------DEBUG---------------------------------------------
	public static bool DEBUG = false;

	//STEP 1--LOADING / 2--GAME / 3--MAP / 4--TITLE  -----
	public static int Step = 1;
	
	//--------CURRENT MISSION----------------------
	public static OneMission currentMISSION;
	/// <summary>
	/// This list is null until InitMissions.setAllMissions runs, and ManageMission.Awake indexes it
	/// and reads its Count, so it must be filled first.
	/// </summary>
	public static List<OneMission>AllMissions;
	public static int nbMission = 0;

	//--------MISSION DATA-------------------------
	public static int MissionStep = 0; //0 NO_MISSION / 1 INTRO / 2 MISSION / 3 ENDMISSION
	
	//--------DATA MISSION---------------------------
	//STARS
	public static int starCounter;
	public static int starMax;
	public static bool collectAllStars = false;
	//SMASH DESTROY
	public static int destroyCounter;
	public static int destroyMax;
	//CHASER
	public static float ChaserTimeChecker = 1f;
	public static float ChaserDistance = 40f;
	public static float ChaserTimeStop = 2.0f;
	public static bool ChaserEnd = false;
	public static bool ChaserStart = false;
	//SLALOM
	public static float SlalomTimerStart = 1.0f; 
	
	//TOUCH CONT-------------------
	public static int allowAccelLeft = 0;
	public static int allowAccelRight = 0;
	public static int allowBrakeLeft = 0;
	public static int allowBrakeRight = 0;
	public static int allowSteerLeft = 0;
	public static int allowSteerRight = 0;
	
	//-----NEW CONDITION -------
	public static int follow = 0;
	public static int faster = 1;
	public static int slower = 2;
	
	//---------------BESTSCORE---------------------
	public static int lastBestScore = 0;
	
	//--------SCREEN OPTION----------------------
	public static bool showGUI = false;
	public static bool showMAP = false;
	public static bool showPROPERTY = false;
	public static bool showMINIMAP = false;
	
	public static bool showINTRO = false;
	public static bool showINTROEND = false;
	public static float introTime = 0.0f;
	public static int introStep = 1;
	public static bool introPlaying = false;
	
	public static float lastSpeed = 0.0f;
	
	public static bool refreshObjectQuality = false;
	/// <summary>
	/// ManageQuality.SetQuality writes this with the value it computes for the chosen quality
	/// level.
	/// </summary>
	public static float ObjectDistance = 0f;
	
	//Display Block
	public static int TiltControl = 0;
	public static int TouchControl = 0;
	public static int CrashControl = 0;
	
	//Quality
	public static int Quality = 0;
	//Schematic
	public static int Schematic = 0;
	
	//Map
	public static int zoomMap = 15;
	
	public static bool PauseMenu = false;
	
	public static bool WorldLive = true;
	//RATE ME
	public static int exitRate = 0;
	
	//Advert block
	public static int endRace = 0;
	public static int forceAd = 0;
}
