/*
 * On each left mouse press, moves the scene object named Click_Particale to the clicked world
 * point and replays its particle system, so one emitter serves every click.
 */
using UnityEngine;

public class Click_Particle_Script : MonoBehaviour {
	
	private float mousex;
	private float mousey;
	private Vector2 mouseposition;
	// Use this for initialization
	void Start () {
		// Sorting order 20 draws the particles over sprites with a lower order.
		GameObject.Find ("Click_Particale").GetComponent<Renderer>().sortingOrder = 20;
	}
	
	// Update is called once per frame
	void Update () {
	if (Input.GetMouseButtonDown (0))
			{
				 mouseposition = Input.mousePosition;
				 mousex = Input.mousePosition.x;
				 mousey = Input.mousePosition.y;
				 mouseposition = Camera.main.ScreenToWorldPoint (new Vector2(mousex,mousey));
				// The converted z is replaced by a fixed -5.
				GameObject.Find("Click_Particale").transform.localPosition = new Vector3(mouseposition.x ,mouseposition.y ,-5f);
				GameObject.Find("Click_Particale").GetComponent<ParticleSystem>().Play();
			}
	}
}
