using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// Controls the molding scene; presses counts presses of the mold.
/// </summary>
public class molding : MonoBehaviour {
	/// <summary>
	/// Starts at 0; each mod call adds one.
	/// </summary>
	private int presses;
	// Use this for initialization
	public GameObject first1;
	void Start () {
		StartCoroutine("intro");
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
	/// <summary>
	/// Started by Start: shows the intro panel after 1.5 s and grows its ok button.
	/// </summary>
	IEnumerator intro(){
		yield return new WaitForSeconds(1.5f);
		first1.SetActive(true);
		GameObject.Find("ok").transform.DOScale(new Vector2(1,1),1.5f);
	}
	void ok(){
		GameObject.Find("ok").GetComponent<tk2dButton>().enabled=false;
		first1.SetActive(false);
	}
	void next(){
		StartCoroutine("wait");
	}
	
	IEnumerator wait(){
		GameObject.Find ("end").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1.7f);
		Application.LoadLevel("baking");
		// Runs after LoadLevel in the same frame; the ad call is made while the new scene is still
		// loading.
		DMAD.Instance.ShowInterstitial("ads");
	}
	void mod(){
		presses++;
		// First press: partly shrinks the donut and "4" and removes the f1 hint.
		if(presses<=1){
		GameObject.Find ("donet").transform.DOScale(new Vector2(0.8f, 0.8f), 1.5f);
		GameObject.Find ("4").transform.DOScale(new Vector2(0.8f, 0.8f), 0.8f);
		Destroy(GameObject.Find("f1"));
		}
		// Second and later presses finish the shape; moldout disables the mod button so it can't fire
		// again.
		if(presses>=2){
			GameObject.Find ("donet").transform.DOScale(new Vector2(1, 1), 1.5f);
			GameObject.Find ("4").transform.DOScale(new Vector2(0f, 0f), 1.2f);

			// Puts the donut above its mold until moldout raises the mold to 8.
			GameObject.Find ("donet").GetComponent<tk2dSprite>().SortingOrder =7;
			StartCoroutine("moldout");


		}
	}
	IEnumerator moldout(){
		GameObject.Find ("mod").GetComponent<tk2dButton>().enabled=false;
		yield return new WaitForSeconds(2);
		GameObject.Find ("mod").GetComponent<tk2dSprite>().SortingOrder=8;
		// Detaching the donut lets the mold slide off-screen without carrying it.
		GameObject.Find ("donet").transform.parent=null;
		yield return new WaitForSeconds(0.6f);
		GameObject.Find ("mod").transform.DOMoveX(8f, 1.5f);
		yield return new WaitForSeconds(1);
		GameObject.Find ("comp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("mg").GetComponent<AudioSource>().PlayDelayed(0f);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("next").transform.DOMove(new Vector2(3.84f,-2.54f),0.5f);
	}
	public void finger2 (){
		GameObject.Find("f2").transform.DOScale(new Vector2(1,1),1f);
		GameObject.Find("f2").GetComponent<Animator>().enabled=true;
	}
	public void finger1 (){
		GameObject.Find("f1").transform.DOScale(new Vector2(1,1),1f);
		GameObject.Find("f1").GetComponent<Animator>().enabled=true;
	}
}
