/*
 * Routes clicks on pause-menu buttons: OnMouseDown reads the clicked object's name and calls the
 * matching Pause_Menu_New method, so a button works only when named exactly PauseBtn, close, home,
 * restart, back, rate or fb.
 */
using UnityEngine;

public class Pause_Menu_Get_Name : MonoBehaviour {
	[HideInInspector]
	public string name;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each check is separate, and names that match none do nothing.
	/// </summary>
	void OnMouseDown(){
		name = gameObject.name;
		if(name =="PauseBtn"){
		Object.FindObjectOfType<Pause_Menu_New>().pause ();
		}
		if(name =="close"){
		Object.FindObjectOfType<Pause_Menu_New>().close ();
		}
		if(name =="home"){
		Object.FindObjectOfType<Pause_Menu_New>().home ();
		}
		if(name =="restart"){
		Object.FindObjectOfType<Pause_Menu_New>().restart ();
		}
		if(name =="back"){
		Object.FindObjectOfType<Pause_Menu_New>().back ();
		}
		if(name =="rate"){
		Object.FindObjectOfType<Pause_Menu_New>().rate ();
		}
		if(name =="fb"){
			Object.FindObjectOfType<Pause_Menu_New>().facebook ();
		}
	}
}
