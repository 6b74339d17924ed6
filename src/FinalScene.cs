/*
 * Clones the scene object named DepthMask at a requested point, but only while the shared
 * GameManager flag b_isRateCall is set.
 */
using UnityEngine;

public class FinalScene : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    public void AddMask(float x, float y)
    {
        if (GameManager.Instance.b_isRateCall)
        {
            Debug.Log("Rect Start");
            // Bounds are strict: (1.5,-1) gets a mask, while (2,0) gets none.
            if (x < 2f && x > -2f && y < 2f && y > -2f)
            {
                Instantiate(GameObject.Find("DepthMask"), new Vector3(x, y, 0), Quaternion.identity);
                Debug.Log("In To The Rect Start");
            }
            Debug.Log("Rect End");
        }
    }
}
