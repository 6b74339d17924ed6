/*
 * Keeps a countdown k of mask_object hits, hiding each hit object's parent and restarting the
 * paint sound if silent; once k goes below 1, dragging is removed from spoon and plate1 and spoon
 * tween out to x 8.
 */
using UnityEngine;
using DG.Tweening;

public class Masking_triger1 : MonoBehaviour {
	public int k=202;
	// Use this for initialization
	void Start () {
	// An Inspector value of 0 is replaced by 202.
	if(k==0)
	{
		k=202;
		}
	}
	void OnTriggerEnter(Collider col)
	{
		Debug.Log("here"+col.gameObject.name+col.gameObject.tag);
		if(col.gameObject.tag=="mask_object"){
		k--;
		Debug.Log(" value of k"+k);
		col.gameObject.transform.parent.gameObject.SetActive(false);
		// The paint sound restarts only when it is silent, so quick hits do not cut it off.
		if(!GameObject.Find("paint").GetComponent<AudioSource>().isPlaying )
			{
				GameObject.Find("paint").GetComponent<AudioSource>().Play();
				}
		if(FindObjectOfType<Masking_triger1>().k<1){
			Destroy(GameObject.Find("spoon").GetComponent<Drag>());
			GameObject.Find("plate1").transform.DOMoveX(8,1.5f);
			GameObject.Find("spoon").transform.DOMoveX(8,1f);
			FindObjectOfType<Masking_triger1>().k=202;
			GameObject.Find("star").GetComponent<ParticleSystem>().Play();
			GameObject.Find("mg").GetComponent<AudioSource>().Play();
			}
		}
	}
	void ad()
	{
		}
}
