using UnityEngine;

/// <summary>
/// Sits on the cream: while its collider is on, each press puts a copy of the sprinkle that
/// GameManager.Instance.spr picks at the pointer, under con, and counts it in j.
/// </summary>
public class sprinkle_instiante : MonoBehaviour {
	public GameObject[] sprinkle;
	public int j;

	void OnMouseDown () {
		Vector3 p = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		GameObject s = Instantiate (sprinkle [GameManager.Instance.spr], new Vector3 (p.x, p.y, 0f), Quaternion.identity);
		s.transform.parent = GameObject.Find ("con").transform;
		j++;
	}
}
