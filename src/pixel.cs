using UnityEngine;

/// <summary>
/// Has no behaviour of its own; adding it to an object changes nothing.
/// </summary>
public class pixel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
