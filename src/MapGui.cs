using UnityEngine;

public class MapGui : MonoBehaviour {
	
	//Whether the map can be opened
	public bool isActive = true;
}
