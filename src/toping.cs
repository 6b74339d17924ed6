/*
 * Runs a dessert-topping scene. After a timed intro panel and a second text panel, it turns on the
 * jump component of "plate". Cream, bottom and fruit picks each raise a counter. Once all three
 * counters and sprinkle_instiante.j are at least one, Update plays the DOTween tweens with id "1".
 * Bottom and fruit picks fly a copy of clon onto the dessert and swap the target sprite when it
 * lands. Scene objects are looked up by name on every use, so those names must exist and be active
 * when each method runs.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class toping : MonoBehaviour
{
		public GameObject mask;
		public Sprite[] icecream;
		public GameObject first3;
		public GameObject clon;
		public GameObject first2;
		public Color[] color1;
		/// <summary>
		/// Count the picks of each kind; Update only needs each to be at least one, so repeated
		/// picks just raise them further.
		/// </summary>
		int creams;
		int botoms;
		int fruits;
		void Start()
		{
				// Resets the sprinkle count that Update checks, so the finish condition needs a
				// new sprinkle in this scene.
				FindObjectOfType<sprinkle_instiante>().j = 0;
				StartCoroutine("intro");

		}
		/// <summary>
		/// Shows first3 after 1.5 s and grows "ok" to full size over another 1.5 s, so the button
		/// is full size about 3 s after start.
		/// </summary>
		IEnumerator intro()
		{

				yield return new WaitForSeconds(1.5f);
				first3.SetActive(true);
				GameObject.Find("ok").transform.DOScale(new Vector2(1, 1), 1.5f);

		}
		/// <summary>
		/// No caller in this file; it disables the "ok" button so it cannot fire twice, hides
		/// first3 and starts the second panel.
		/// </summary>
		void ok()
		{
				GameObject.Find("ok").GetComponent<tk2dButton>().enabled = false;
				first3.SetActive(false);
				text11();
		}

  void Update()
  {
     // Checked every frame through FindObjectOfType; once all four counts are positive,
     // DOTween.Play on id "1" is called again each frame.
     if (creams >= 1 &&
        botoms >= 1 &&
        fruits >= 1 &&
        FindObjectOfType<sprinkle_instiante>().j >= 1) {
     DOTween.Play("1");}
  // GetKeyDown is true only on the frame the key goes down, so a held Escape requests one load; the
  // scene one index below this one is loaded.
  if (Input.GetKeyDown(KeyCode.Escape)) {
     Application.LoadLevel(Application.loadedLevel-1);
     // Removes "plate" when going back, as it is kept across scene loads.
     Destroy(GameObject.Find("plate"));
     }
  }
		/// <summary>
		/// Handles a cream pick. It adds one more Drag component to "spoon" per call, pushes
		/// "plate1" and "spoon" to x 8, puts the sprite on "cream1", tints both "crsopn" objects,
		/// reactivates mask's children and clears "con" before spoon brings the tools back.
		/// </summary>
		public void cream_cg(Sprite cr)
		{
				creams++;
				GameObject.Find("spoon").AddComponent<Drag>();
				Debug.Log("name of object" + gameObject.transform.name);
				GameObject.Find("plate1").transform.DOMoveX(8, 0);
				GameObject.Find("spoon").transform.DOMoveX(8, .5f);
				FindObjectOfType<Masking_triger>().k = 202;
				GameObject.Find("cream1").transform.DOScale(new Vector2(0, 0), 0);
				GameObject.Find("cream1").GetComponent<SpriteRenderer>().sprite = cr;
				GameObject.Find("cream1").transform.DOScale(new Vector2(1, 1), 0);
				GameObject.Find("fruit").transform.DOScale(new Vector2(0, 0), 0);

				// Eight exact sprite names pick color1 entries 0 to 7 in order, so color1 needs
				// eight entries; any other name leaves the tint unchanged.
				if (cr.name == "Untitled-1_0007_t1")
				{
						GameObject.Find("crsopn").GetComponent<SpriteRenderer>().color = color1[0];
						GameObject.Find("crsopn1").GetComponent<SpriteRenderer>().color = color1[0];

				}
				if (cr.name == "Untitled-1_0006_t2")
				{
						GameObject.Find("crsopn").GetComponent<SpriteRenderer>().color = color1[1];
						GameObject.Find("crsopn1").GetComponent<SpriteRenderer>().color = color1[1];
				}
				if (cr.name == "Untitled-1_0005_t3")
				{
						GameObject.Find("crsopn").GetComponent<SpriteRenderer>().color = color1[2];
						GameObject.Find("crsopn1").GetComponent<SpriteRenderer>().color = color1[2];
				}
				if (cr.name == "Untitled-1_0004_t4")
				{
						GameObject.Find("crsopn").GetComponent<SpriteRenderer>().color = color1[3];
						GameObject.Find("crsopn1").GetComponent<SpriteRenderer>().color = color1[3];
				}
				if (cr.name == "Untitled-1_0003_t5")
				{
						GameObject.Find("crsopn").GetComponent<SpriteRenderer>().color = color1[4];
						GameObject.Find("crsopn1").GetComponent<SpriteRenderer>().color = color1[4];
				}
				if (cr.name == "Untitled-1_0002_t6")
				{
						GameObject.Find("crsopn").GetComponent<SpriteRenderer>().color = color1[5];
						GameObject.Find("crsopn1").GetComponent<SpriteRenderer>().color = color1[5];
				}
				if (cr.name == "Untitled-1_0001_t7")
				{
						GameObject.Find("crsopn").GetComponent<SpriteRenderer>().color = color1[6];
						GameObject.Find("crsopn1").GetComponent<SpriteRenderer>().color = color1[6];
				}
				if (cr.name == "Untitled-1_0000_t8")
				{GameObject.Find("crsopn").GetComponent<SpriteRenderer>().color = color1[7];
						GameObject.Find("crsopn1").GetComponent<SpriteRenderer>().color = color1[7];
				}
				for (int a = 0; a < mask.transform.childCount; a++)
				{
						mask.transform.GetChild(a).gameObject.SetActive(true);
				}
				// Destroy only takes effect at the end of the frame, so childCount stays fixed and
				// GetChild(a) reaches every child in this loop.
				for (int a = 0; a < GameObject.Find("con").transform.childCount; a++)
				{
						Destroy(GameObject.Find("con").transform.GetChild(a).gameObject);
				}
				StartCoroutine("spoon");
		}
		/// <summary>
		/// Hides "cream" at once. After 1 s it slides "plate1" to (3.36, 0.33) and "spoon" to
		/// (3.99, 0.59) over 0.5 s, then starts and shows "f1".
		/// </summary>
		IEnumerator spoon()
		{
				GameObject.Find("cream").SetActive(false);
				yield return new WaitForSeconds(1);
				GameObject.Find("plate1").transform.DOMove(new Vector2(3.36f, .33f), .5f);
				GameObject.Find("spoon").transform.DOMove(new Vector2(3.99f, .59f), .5f);
				GameObject.Find("f1").GetComponent<Animator>().enabled = true;
				GameObject.Find("f1").transform.DOScale(new Vector2(1, 1), 0);

		}
		/// <summary>
		/// Must run from a UI event, because the copy spawns at the EventSystem's selected object;
		/// it makes two jumps of power 2 to (0.02, -1.26) over 1.5 s while "front" is hidden.
		/// </summary>
		public void botom_cg(Sprite bm)
		{
				botoms++;
				GameObject.Find("front").transform.DOScale(new Vector2(0, 0), 0);
				GameObject melt = Instantiate(clon, EventSystem.current.currentSelectedGameObject.transform.position, Quaternion.identity);
				melt.GetComponent<SpriteRenderer>().sprite = bm;
				melt.transform.DOJump(new Vector2(.02f, -1.26f), 2, 2, 1.5f, false);
				StartCoroutine(botom_land(melt));

		}
		/// <summary>
		/// At 1 s "front" takes the copy's sprite, and "mg" sound and "star" particles start; at
		/// 1.5 s "front" returns to full scale as the copy lands and the copy is destroyed.
		/// </summary>
		IEnumerator botom_land(GameObject object1)
		{
				yield return new WaitForSeconds(1);
				GameObject.Find("front").GetComponent<SpriteRenderer>().sprite = object1.GetComponent<SpriteRenderer>().sprite;
				GameObject.Find("front").transform.DOScale(new Vector2(1, 1), 0).SetDelay(.5f);

				GameObject.Find("mg").GetComponent<AudioSource>().Play();
				GameObject.Find("star").GetComponent<ParticleSystem>().Play();
				Destroy(object1, .5f);
		}
		/// <summary>
		/// Same flight as botom_cg, but aimed at (0, 0.06) and ending on "fruit"; it also needs a
		/// selected UI object.
		/// </summary>
		public void fruit_cg(Sprite fm)
		{
				fruits++;
				GameObject.Find("fruit").transform.DOScale(new Vector2(0, 0), 0);
				GameObject melt = Instantiate(clon, EventSystem.current.currentSelectedGameObject.transform.position, Quaternion.identity);
				melt.GetComponent<SpriteRenderer>().sprite = fm;
				melt.transform.DOJump(new Vector2(0, .06f), 2, 2, 1.5f, false);
				StartCoroutine(fruit_land(melt));

		}
		IEnumerator fruit_land(GameObject object1)
		{
				yield return new WaitForSeconds(1);
				GameObject.Find("fruit").GetComponent<SpriteRenderer>().sprite = object1.GetComponent<SpriteRenderer>().sprite;
				GameObject.Find("fruit").transform.DOScale(new Vector2(1, 1), 0).SetDelay(.5f);

				GameObject.Find("mg").GetComponent<AudioSource>().Play();
				GameObject.Find("star").GetComponent<ParticleSystem>().Play();
				Destroy(object1, .5f);
		}
		/// <summary>
		/// Stores the chosen sprinkle index on the GameManager singleton.
		/// </summary>
		public void sprink(int j)
		{
				GameManager.Instance.spr = j;


		}
		/// <summary>
		/// boxtrue and boxfalse switch the BoxCollider on "cream1", so it takes hits only between
		/// the two calls.
		/// </summary>
		public void boxtrue()
		{
				GameObject.Find("cream1").GetComponent<BoxCollider>().enabled = true;

		}
		public void boxfalse()
		{
				GameObject.Find("cream1").GetComponent<BoxCollider>().enabled = false;
		}
		public void scoral()
		{
				StartCoroutine(AutoScroll(GameObject.Find("Panel").GetComponent<ScrollRect>(), 1, 0, 2));

		}
	IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
	{

		yield return new WaitForSeconds(.5f);
		print("L");

		float t = 0;

		// Lerp clamps t, so the last step lands on endPosition even when t passes 1; with duration
		// 2 at 60 fps each frame adds about 0.0083, about 120 frames.
		while (t < 1)
		{
			t += Time.deltaTime / duration; // Sweeps from 0 to 1 in duration seconds
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
			scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);     // Set the lerped value here

			yield return null; // Wait for a frame
		}
	}
		/// <summary>
		/// No caller in this file; it starts the closing sequence.
		/// </summary>
		void next()
		{
				StartCoroutine("wait");
		}
		IEnumerator wait()
		{
				GameObject.Find("end").GetComponent<ParticleSystem>().Play();
				yield return new WaitForSeconds(1.7f);
				// Loads "LastScene" after 1.7 s of "end" particles; the interstitial call below
				// still runs in this frame.
				Application.LoadLevel("LastScene");
				DMAD.Instance.ShowInterstitial("ads");

		}
		public void text11()
		{
				first2.SetActive(true);
				StartCoroutine("show");

		}
		/// <summary>
		/// From text11: "oop" grows from 0.5 s to 2 s; at 3.5 s it shrinks over 0.8 s while
		/// "lettext" grows from 4 s to 5.5 s; at 6.5 s "ok1" starts growing.
		/// </summary>
		IEnumerator show()
		{
				yield return new WaitForSeconds(.5f);
				GameObject.Find("oop").transform.DOScale(new Vector2(1, 1), 1.5f);
				yield return new WaitForSeconds(3);
				GameObject.Find("lettext").transform.DOScale(new Vector2(1, 1), 1.5f).SetDelay(.5f);
				GameObject.Find("oop").transform.DOScale(new Vector2(0, 0), .8f);
				yield return new WaitForSeconds(3);
				GameObject.Find("ok1").transform.DOScale(new Vector2(1, 1), 1.5f);
		}
		/// <summary>
		/// Disables the "ok1" button, hides first2 and enables the jump component on "plate", which
		/// ends the intro panels.
		/// </summary>
		void ok1()
		{
				GameObject.Find("ok1").GetComponent<tk2dButton>().enabled = false;
				first2.SetActive(false);
				GameObject.Find("plate").GetComponent<jump>().enabled = true;
		}
		/// <summary>
		/// Starts the Animator on "f2" and shows it at full scale, as spoon does for "f1".
		/// </summary>
		public void f2()
		{
				GameObject.Find("f2").GetComponent<Animator>().enabled = true;
				GameObject.Find("f2").transform.DOScale(new Vector2(1, 1), 0);
		}
}
