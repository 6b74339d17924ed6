using UnityEngine;
public class LastScene:MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
			// cream1 gets no collider hits or clicks in this scene.
			GameObject.Find ("cream1").GetComponent<BoxCollider> ().enabled = false;
		}
		
		// Update is called once per frame
		void Update ()
		{
				// Escape goes back one scene in build order and removes plate. GetKeyDown is true only
				// on the frame the key goes down.
				if (Input.GetKeyDown (KeyCode.Escape))
				{
				Application.LoadLevel(Application.loadedLevel - 1);
						Destroy (GameObject.Find ("plate"));				
						}
		}
		
		/// <summary>
		/// home removes both plate and BG. replay and rateus remove only plate.
		/// </summary>
		void home ()
		{
				Destroy (GameObject.Find ("plate"));
				Destroy (GameObject.Find ("BG"));
				Application.LoadLevel ("MainMenu");
		}
		
		void replay ()
		{
				Destroy (GameObject.Find ("plate"));
				Application.LoadLevel ("selection");		
		}

		void rateus ()
		{
				Destroy (GameObject.Find ("plate"));
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.superhero.sweet.donuts.kids.cooking.shop.game");		
		}
}
