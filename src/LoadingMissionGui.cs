/*
 * Records whether the loading box shows and which kind; showLoadingMission sets both together.
 */
using UnityEngine;

public class LoadingMissionGui : MonoBehaviour {
	
	public bool isShow = false;
	//0 LOADING MISSION / 1 REFUEL
	public int loadingType = 0;
	
	public void showLoadingMission(bool show, int type)
	{
		isShow = show;
		loadingType = type;
	}
}
