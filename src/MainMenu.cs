using UnityEngine;

public class MainMenu : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Loads by scene name, so "selection" must be in the build settings.
	/// </summary>
	void play()
	{
		Application.LoadLevel("selection");
	}
	void moregames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	void privicy()
	{
		Application.OpenURL("https://privacy.example/privicy-policy");
	}

}
