/*
 * Runs the same topping flow as toping, with its own scene names and indexes. Intro and text
 * panels lead to enabling jump on "plate". The cream, bottom and fruit counters plus
 * sprinkle_instiante.j gate DOTween id "1" in Update. Here the cream is chosen by index into
 * icecream and color1. Masking_triger1 receives k, and the closing scene is "LastScene 1".
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class topingsuperhero : MonoBehaviour
{
	public GameObject mask;
	public Sprite[] icecream;
	public GameObject first3;
	public GameObject clon;
	public GameObject first2;
	public Color[] color1;
	/// <summary>
	/// Count picks per kind; Update only checks that each is at least one.
	/// </summary>
	int creams;
	int botoms;
	int fruits;
	void Start()
	{
		// Resets the sprinkle count so the finish condition needs a new sprinkle here.
		FindObjectOfType<sprinkle_instiante>().j = 0;
		StartCoroutine("intro");

	}
	IEnumerator intro()
	{

		yield return new WaitForSeconds(1.5f);
		first3.SetActive(true);
		GameObject.Find("ok").transform.DOScale(new Vector2(1, 1), 1.5f);

	}
	/// <summary>
	/// No caller in this file; it disables "ok", hides first3 and opens the second panel.
	/// </summary>
	void ok()
	{
		GameObject.Find("ok").GetComponent<tk2dButton>().enabled = false;
		first3.SetActive(false);
		text11();
	}

	void Update()
	{
		// Evaluated each frame; once true, DOTween.Play on id "1" is called again every frame.
		if (creams >= 1 &&
			botoms >= 1 &&
			fruits >= 1 &&
			FindObjectOfType<sprinkle_instiante>().j >= 1)
		{
			DOTween.Play("1");
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Goes back to build index 4 rather than the previous scene.
			Application.LoadLevel(4);
			Destroy(GameObject.Find("plate"));
		}
	}
	/// <summary>
	/// Uses the same index i for icecream and color1, so both arrays need an entry at i. For
	/// example, i = 2 puts icecream[2] on "cream1" and tints both "crsopn" objects with color1[2].
	/// The steps after that add one more Drag to "spoon", push "plate1" and "spoon" to x 8, set k
	/// on Masking_triger1, reactivate mask's children and clear "con".
	/// </summary>
	public void ice_cg(int i)
	{
    GameObject.Find("cream1").GetComponent<SpriteRenderer>().sprite = icecream[i];
    GameObject.Find("crsopn").GetComponent<SpriteRenderer>().color = color1[i];
    GameObject.Find("crsopn1").GetComponent<SpriteRenderer>().color = color1[i];

    creams++;
    GameObject.Find("spoon").AddComponent<Drag>();
    Debug.Log("name of object" + gameObject.transform.name);
   GameObject.Find("plate1").transform.DOMoveX(8, 0);
   GameObject.Find("spoon").transform.DOMoveX(8, .5f);
    FindObjectOfType<Masking_triger1>().k = 202;
   GameObject.Find("cream1").transform.DOScale(new Vector2(0, 0), 0);
    GameObject.Find("cream1").transform.DOScale(new Vector2(1, 1), 0);
   GameObject.Find("fruit").transform.DOScale(new Vector2(0, 0), 0);
		for (int a = 0; a < mask.transform.childCount; a++)
		{
			mask.transform.GetChild(a).gameObject.SetActive(true);
		}
		// Destroy is deferred to frame end, so childCount stays fixed while this loop walks every
		// child.
		for (int a = 0; a < GameObject.Find("con").transform.childCount; a++)
		{
			Destroy(GameObject.Find("con").transform.GetChild(a).gameObject);
		}
		StartCoroutine("spoon");
	}
	/// <summary>
	/// Hides "cream" at once. After 1 s it slides "plate1" and "spoon" back over 0.5 s and starts
	/// and shows "f1".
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
	/// Needs a selected UI object for the spawn point; the copy jumps twice with power 2 to (0.02,
	/// -1.26) over 1.5 s.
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
	/// At 1 s "front" takes the copy's sprite with sound and "star" particles; at 1.5 s it shows
	/// again and the copy is destroyed.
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
	/// The copy lands at (0, 0.06) over 1.5 s; fruit_land swaps the sprite at 1 s and shows it at 1.5 s.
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
	/// <summary>
	/// Plays "mg" sound and "star" particles at the 1 s mark, when the sprite is swapped.
	/// </summary>
	IEnumerator fruit_land(GameObject object1)
	{
		yield return new WaitForSeconds(1);
		GameObject.Find("fruit").GetComponent<SpriteRenderer>().sprite = object1.GetComponent<SpriteRenderer>().sprite;
		GameObject.Find("fruit").transform.DOScale(new Vector2(1, 1), 0).SetDelay(.5f);

		GameObject.Find("mg").GetComponent<AudioSource>().Play();
		GameObject.Find("star").GetComponent<ParticleSystem>().Play();
		Destroy(object1, .5f);
	}
	public void sprink(int j)
	{
		GameManager.Instance.spr = j;


	}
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
	/// <summary>
	/// After 0.5 s, moves both scroll axes together from startPosition to endPosition; Lerp clamps
	/// t, so the last frame lands exactly on endPosition.
	/// </summary>
	IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
	{

		yield return new WaitForSeconds(.5f);
		print("L");

		float t = 0;

		while (t < 1)
		{
			t += Time.deltaTime / duration; // Sweeps from 0 to 1 in duration seconds
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
			scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);     // Set the lerped value here

			yield return null; // Wait for a frame
		}
	}
	void next()
	{
		StartCoroutine("wait");
	}
	/// <summary>
	/// Loads "LastScene 1" after 1.7 s of "end" particles; the interstitial call below still runs
	/// this frame.
	/// </summary>
	IEnumerator wait()
	{
		GameObject.Find("end").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1.7f);
		Application.LoadLevel("LastScene 1");
		DMAD.Instance.ShowInterstitial("ads");

	}
	public void text11()
	{
		first2.SetActive(true);
		StartCoroutine("show");

	}
	/// <summary>
	/// "oop" grows from 0.5 s to 2 s; at 3.5 s it shrinks while "lettext" grows from 4 s to 5.5 s;
	/// "ok1" appears from 6.5 s.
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
	/// Disables "ok1", hides first2 and enables jump on "plate" to leave the intro.
	/// </summary>
	void ok1()
	{
		GameObject.Find("ok1").GetComponent<tk2dButton>().enabled = false;
		first2.SetActive(false);
		GameObject.Find("plate").GetComponent<jump>().enabled = true;
	}
	/// <summary>
	/// Starts the Animator on "f2" and shows it at full scale.
	/// </summary>
	public void f2()
	{
		GameObject.Find("f2").GetComponent<Animator>().enabled = true;
		GameObject.Find("f2").transform.DOScale(new Vector2(1, 1), 0);
	}

}
