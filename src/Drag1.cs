/*
 * Lets an object be dragged with its center on the cursor and carries out_ob along at the same x
 * and y. Press stores the start position. Each drag frame moves both objects and raises
 * ActionMoveEvent. Release returns only this object to its start and, for objects named blender or
 * rol, also pauses those steps.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 pos;
    /// <summary>
    /// Must be assigned, because it is dereferenced on every drag frame.
    /// </summary>
    public GameObject out_ob;
    bool firstRoll = true;
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;//拖动时的回调
    public event Action ActionUpEvent;

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        pos = gameObject.transform.position;
        Cursor.visible = true;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }



    void OnMouseDrag()
    {


        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        // No grab offset is added, so the object's center jumps to the cursor on the first drag
        // frame.
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);

        transform.position = curPosition;




        if (gameObject.transform.name == "out")
        {
            Debug.Log("in drage");
            gameObject.transform.position = curPosition;

        }
        Debug.Log("in drage");
        // z is forced to 0, so out_ob stays in the z=0 plane whatever depth the conversion
        // returns.
        out_ob.transform.position = new Vector3(curPosition.x, curPosition.y, 0);



        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }


    void OnMouseUp()
    {
        if (gameObject.transform.name == "blender")
        {
            GameObject.Find("botom").GetComponent<tk2dSpriteAnimator>().Stop();
            GameObject.Find("mixing2").GetComponent<tk2dSpriteAnimator>().Pause();
            GameObject.Find("Bs").GetComponent<AudioSource>().Pause();
            GameObject.Find("mixing2").GetComponent<Animator>().enabled = false;





        }

        if (gameObject.transform.name == "rol")
        {
            Debug.Log("rol up");
            DOTween.PauseAll();
            GameObject.Find("pr").GetComponent<AudioSource>().Stop();

        }

        // Only this object is restored. out_ob stays at the last drag point.
        gameObject.transform.position = pos;
        Cursor.visible = true;


        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }

    void rolldone()
    {
        // firstRoll makes the effects and the removal of "rol" happen only once.
        if (firstRoll)
        {
            firstRoll = false;
            GameObject.Find("comp").GetComponent<ParticleSystem>().Play();
            GameObject.Find("mg").GetComponent<AudioSource>().PlayDelayed(0f);

            GameObject.Find("3").transform.DOScale(new Vector2(0f, 0f), 0f);

            Destroy(GameObject.Find("rol"));
        }
        // The mod move has no completion callback, so nothing further is chained after it.
        GameObject.Find("mod").transform.DOMove(new Vector2(-0.01f, -0.93f), 1f).SetDelay(0.5f);
    }

}
