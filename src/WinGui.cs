/*
 * Records whether the win box shows; showWin sets the flag.
 */
using UnityEngine;

public class WinGui : MonoBehaviour {
	
	public bool isShow = false;
	
	public void showWin(bool show)
	{
		isShow = show;
	}
}
