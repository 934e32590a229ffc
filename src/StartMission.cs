using UnityEngine;

/// <summary>
/// A mission marker on the map. ManageMission finds the markers among its children.
/// </summary>
public class StartMission : MonoBehaviour {
	
	//Id of the mission in Config.AllMissions
	public int ID;
	//Number of the mission for the player
	public int nbMission;
	//Where the car starts the mission
	public Transform SpawnStart;
	//Where the car is put back near the marker
	public Transform ReSpawn;
	//Scene objects hidden during the mission
	public GameObject[] HideObject_M;
	//Top speed of the car in the mission, 0 keeps the car's own
	public float Speed_M = 0f;
}
