using UnityEngine;

/// <summary>
/// Holds the addresses of the game's pages; the pause menu prints the facebook page's.
/// </summary>
public class Links_Fun : MonoBehaviour {
	public string facebook = "https://www.facebook.com/example.page/";
}
