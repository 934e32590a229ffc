/*
 * Holds the message text and whether it shows; Clear hides it and empties the text.
 */
using UnityEngine;

/// <summary>
/// The on-screen message.
/// </summary>
public class Write : MonoBehaviour {
	
	public bool isShow = false;
	public string text = "";
	
	public void ecrireLimit(bool show, string newText)
	{
		isShow = show;
		text = newText;
	}
	
	public void Clear()
	{
		ecrireLimit(false, "");
	}
}
