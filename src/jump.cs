using UnityEngine;
using DG.Tweening;

/// <summary>
/// Jumps obj to (x, y) on start; bowl_collider also reads x and y as a pour target.
/// </summary>
public class jump : MonoBehaviour {
	public float x, y,jumpPower,duration,delay;
	public GameObject obj;
	public int numofjumps;
	// Use this for initialization
	void Start () {
		 obj.transform.DOJump(new Vector3(x, y, 0f), jumpPower, numofjumps,duration).SetDelay(delay);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
