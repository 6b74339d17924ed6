using UnityEngine;

public class BgSoundScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Keeps this object alive across scene loads, so the music keeps playing.
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
