using UnityEngine;

public class PlayerMove : MonoBehaviour {
	
	/// <summary>
	/// Puts the car at rest, unless it rolls on (past the finish line under the win box).
	/// </summary>
	public void Reset(bool keepRolling)
	{
		if(!keepRolling)
		{
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
		}
	}
}
