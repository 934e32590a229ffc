/*
 * Records whether the lost box shows; showLost sets the flag.
 */
using UnityEngine;

public class LostGui : MonoBehaviour {
	
	public bool isShow = false;
	
	public void showLost(bool show)
	{
		isShow = show;
	}
}
