/*
 * Runs a pop-out pause menu: pause tweens the rate, back, home, restart, close and fb buttons out
 * to fixed local positions and enables their colliders, and close tweens them back onto PauseBtn
 * and disables the colliders. home, restart, back and rate play the click sound, then wait half a
 * second in a coroutine before loading a scene or opening a link.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


public class Pause_Menu_New : MonoBehaviour
{
		/// <summary>
		/// True moves most buttons along local Y; false moves every button along local X.
		/// </summary>
		public bool Right;
		
		void Start ()
		{
		
		}

		// CLose Button event

		public void close ()
		{
				// Every child of PauseBtn must carry a BoxCollider, or GetComponent returns null
				// and the loop throws.
				for (int i=0; i<GameObject.Find("PauseBtn").transform.childCount; i++) {
						GameObject.Find ("PauseBtn").transform.GetChild (i).GetComponent<BoxCollider> ().enabled = false;
				}
				// DOMove works in world space, so each button ends exactly on PauseBtn's position.
				GameObject.Find ("rate").transform.DOMove (GameObject.Find ("PauseBtn").transform.position, 0.5f);
				GameObject.Find ("back").transform.DOMove (GameObject.Find ("PauseBtn").transform.position, 0.5f);
				GameObject.Find ("home").transform.DOMove (GameObject.Find ("PauseBtn").transform.position, 0.5f);
				GameObject.Find ("restart").transform.DOMove (GameObject.Find ("PauseBtn").transform.position, 0.5f);
				GameObject.Find ("close").transform.DOMove (GameObject.Find ("PauseBtn").transform.position, 0.5f);
				GameObject.Find ("fb").transform.DOMove (GameObject.Find ("PauseBtn").transform.position, 0.5f);
				PressSound ();
		}


//After Click it apear
		public void pause ()
		{
				PressSound ();
			if (Right == true) {
			GameObject.Find ("rate").transform.DOLocalMoveY (-2.31f, 0.5f);
			GameObject.Find ("back").transform.DOLocalMoveY (-1.53f, 0.5f);
			// In this layout home and fb still move along local X.
			GameObject.Find ("home").transform.DOLocalMoveX (-.86f, 0.5f);
			GameObject.Find ("restart").transform.DOLocalMoveY (-.78f, 0.5f);
			GameObject.Find ("close").transform.DOLocalMoveY (-3.07f, 0.5f);
			GameObject.Find ("fb").transform.DOLocalMoveX (-1.642f, 0.5f);
			}
			else {
			GameObject.Find ("rate").transform.DOLocalMoveX (3.82f, 0.5f);
			GameObject.Find ("back").transform.DOLocalMoveX (3.09f, 0.5f);
			GameObject.Find ("home").transform.DOLocalMoveX (.86f, 0.5f);
			GameObject.Find ("restart").transform.DOLocalMoveX (2.37f, 0.5f);
			GameObject.Find ("close").transform.DOLocalMoveX (4.61f, 0.5f);
			GameObject.Find ("fb").transform.DOLocalMoveX (1.642f, 0.5f);
			}
				// Colliders are enabled at once, so buttons can be clicked while still tweening
				// out.
				for (int i=0; i<GameObject.Find("PauseBtn").transform.childCount; i++) {
						GameObject.Find ("PauseBtn").transform.GetChild (i).GetComponent<BoxCollider> ().enabled = true;
				}
				DMAD.Instance.ShowInterstitial ("ads");
		}

		//Home Button Event

		public void home ()
		{
				PressSound ();
				StartCoroutine (w_home ());
		}

		// Restart Button Event

		public void restart ()
		{
				PressSound ();
				StartCoroutine (w_restart ());
		}

		//Back Button Event

		public void back ()
		{
				PressSound ();
				StartCoroutine (w_back ());
		}

		// Rate Us Button Event

		public void rate ()
		{
				PressSound ();
				StartCoroutine (w_rate ());



		}

		public void PressSound ()
		{
			// Needs an AudioSource on this same object.
			GetComponent<AudioSource> ().Play ();
		}

		IEnumerator w_rate ()
		{
				// The half-second wait matches the 0.5 s tweens and lets the click sound play
				// before the page opens.
				yield return new WaitForSeconds (0.5f);
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.superhero.sweet.donuts.kids.cooking.shop.game");

		}

		IEnumerator w_back ()
		{
				yield return new WaitForSeconds (0.5f);
				// Loads build index 1, not the previous scene.
				Application.LoadLevel (1);

		}

		IEnumerator w_restart ()
		{
				yield return new WaitForSeconds (0.5f);
				// Reloads the current scene by its own build index.
				Application.LoadLevel (Application.loadedLevel);
		}

		IEnumerator w_home ()
		{
				
				yield return new WaitForSeconds (0.5f);
				// Build index 0.
				Application.LoadLevel (0);
				DMAD.Instance.ShowInterstitial ("ads");
				
				}
				
		public void facebook()
		{
			// Only logs the facebook member of Links_Fun; the address opened is the literal below.
			print (FindObjectOfType<Links_Fun>().facebook);
			Application.OpenURL("https://www.facebook.com/example.page/");
		}


}
