/*
 * Drives the final screen's buttons: home, replay and rateus each destroy the plate object before
 * leaving, home and replay also request an interstitial from DMAD first, and Escape steps back one
 * scene in build order.
 */
using UnityEngine;

public class LastScene1:MonoBehaviour
{
	// Use this for initialization
	void Start ()
		{
			
						// Turns off the cream1 collider on entry so that object no longer takes
						// clicks or hits.
						GameObject.Find ("cream1").GetComponent<BoxCollider> ().enabled = false;

				}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel (Application.loadedLevel - 1);
		Destroy (GameObject.Find ("plate"));				
				}
	}
	void home ()
	{
				DMAD.Instance.ShowInterstitial ("ads");
		Destroy (GameObject.Find ("plate"));
		// Only home removes BG as well.
		Destroy (GameObject.Find ("BG"));
		Application.LoadLevel ("MainMenu");
	}
	void replay ()
	{

				DMAD.Instance.ShowInterstitial ("asds");
		Destroy (GameObject.Find ("plate"));
		Application.LoadLevel ("selection");		
	}
	void rateus ()
	{
		Destroy (GameObject.Find ("plate"));
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.superhero.sweet.donuts.kids.cooking.shop.game");		
	}
}
