/*
 * A behaviour holding one public float, currentHeight, and no logic.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	
	public float currentHeight;
}
