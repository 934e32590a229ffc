/*
 * A behaviour holding the car's top speed, which BuildScene sets to 120.
 */
using UnityEngine;

public class CarControl : MonoBehaviour {
	
	public float maxSpeed;
}
