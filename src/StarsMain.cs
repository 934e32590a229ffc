using UnityEngine;

/// <summary>
/// Holds the collectible stars of the map as its children.
/// </summary>
public class StarsMain : MonoBehaviour {
	
	public void ActiveAllStars(bool yes)
	{
		foreach(Transform star in transform)
		{
			star.gameObject.SetActive(yes);
		}
	}
}
