/*
 * Resets the GameManager cream and superhero counters to 0 and sets the background volume on
 * start. Each choice method loads mixing, increments its counter and shows an interstitial; Escape
 * goes back and destroys BG.
 */
using UnityEngine;

public class selection : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameManager.Instance.cream =0;
		GameManager.Instance.superhero =0;
		GameObject.Find("BG").GetComponent<AudioSource>().volume =0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(Application.loadedLevel - 1);
			Destroy(GameObject.Find("BG"));
		}
	}
	void cream(){
		Application.LoadLevel("mixing");
		GameManager.Instance.cream++;
		DMAD.Instance.ShowInterstitial("ads");
	}
	void superhero(){
		Application.LoadLevel("mixing");
		GameManager.Instance.superhero++;
		DMAD.Instance.ShowInterstitial("ads");
	}
}
