/*
 * Drives the mixing scene's flow: Start launches intro, which after 1.5 s shows the first panel
 * and grows the ok button. ok plays DOTween id "22", disables the button and hides the panel.
 * Escape loads the previous build index, and next plays the end particles before wait loads
 * molding.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SocialPlatforms;

public class mixing : MonoBehaviour {

	public GameObject first;
	// Use this for initialization
	void Start () {
	     StartCoroutine("intro");
	}

	IEnumerator intro(){
		yield return new WaitForSeconds(1.5f);
		first.SetActive(true);
		GameObject.Find("ok").transform.DOScale(new Vector2(1,1),1.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
	void ok(){
		DOTween.Play("22");
		GameObject.Find("ok").GetComponent<tk2dButton>().enabled=false;
		first.SetActive(false);
	}
	void next(){
		StartCoroutine("wait");
	}
	
	IEnumerator wait(){
		GameObject.Find ("end").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1.7f);
		// The 1.7 s wait lets the end particles play before the scene switch.
		Application.LoadLevel("molding");
	}
	public void finger1 (){
		GameObject.Find("f1").transform.DOScale(new Vector2(1,1),1f);
		GameObject.Find("f1").GetComponent<Animator>().enabled=true;
	}

}
