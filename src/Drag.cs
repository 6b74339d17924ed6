/*
 * Lets a collider-bearing object be dragged with the mouse, and drives the mixing, rolling and
 * baking steps of a cooking sequence from the name of the dragged object. OnMouseDown records the
 * grab offset and start position. OnMouseDrag moves the object and runs the branch that matches
 * its name, and OnMouseUp pauses that step and puts the object back. Every step reaches other
 * scene objects by name through GameObject.Find, so those names must exist in the scene. rolldone
 * and finger1 are tween callbacks that chain the end of rolling back to the f1 object.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so the
/// BoxCollider is required.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// Its z is the depth passed to every ScreenToWorldPoint call in this class.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// Distance from the cursor's world point to the object's position at press time, added back on
    /// each drag frame.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Position at press time, which OnMouseUp puts the object back to.
    /// </summary>
    private Vector3 pos;
    bool firstMix = true;
    bool firstRoll = true;
    /// <summary>
    /// Raised after this class's own handling of press, of each drag frame and of release. The null
    /// checks let them go unsubscribed.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;//拖动时的回调
    public event Action ActionUpEvent;

    void OnMouseDown()
    {
        // Example: object at (1,0) and cursor mapping to (0.8,0.2) give an offset of (0.2,-0.2). A
        // later cursor point of (1.8,0.2) then places the object at (2,0), so it keeps its grab
        // point instead of jumping to the cursor.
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
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // Every dragged object first follows the cursor. The branches below may then clamp or
        // replace this position.
        transform.position = curPosition;




        /************************************************************************MIXING START************************************************************************/
        if (gameObject.transform.name == "flour")
        {
            // A zero-duration scale to 0 hides f1 at once, and its Animator is stopped too. finger1
            // later restores both.
            GameObject.Find("f1").transform.DOScale(new Vector2(0, 0), 0);
            GameObject.Find("f1").GetComponent<Animator>().enabled = false;



        }
        // The same hiding of f1 is repeated for each mixing item name. Objects whose names are not
        // listed leave f1 as it is.
        if (gameObject.transform.name == "baking")
        {
            GameObject.Find("f1").transform.DOScale(new Vector2(0, 0), 0);
            GameObject.Find("f1").GetComponent<Animator>().enabled = false;



        }
        if (gameObject.transform.name == "jug")
        {
            GameObject.Find("f1").transform.DOScale(new Vector2(0, 0), 0);
            GameObject.Find("f1").GetComponent<Animator>().enabled = false;



        }
        if (gameObject.transform.name == "suger")
        {
            GameObject.Find("f1").transform.DOScale(new Vector2(0, 0), 0);
            GameObject.Find("f1").GetComponent<Animator>().enabled = false;



        }
        if (gameObject.transform.name == "eggs")
        {
            GameObject.Find("f1").transform.DOScale(new Vector2(0, 0), 0);
            GameObject.Find("f1").GetComponent<Animator>().enabled = false;



        }
        if (gameObject.transform.name == "butter")
        {
            GameObject.Find("f1").transform.DOScale(new Vector2(0, 0), 0);
            GameObject.Find("f1").GetComponent<Animator>().enabled = false;



        }
        if (gameObject.transform.name == "blender")
        {
            GameObject.Find("f1").transform.DOScale(new Vector2(0, 0), 0);
            GameObject.Find("f1").GetComponent<Animator>().enabled = false;



        }
        if (gameObject.transform.name == "spoon")
        {
            GameObject.Find("f1").GetComponent<Animator>().enabled = false;
            GameObject.Find("f1").transform.DOScale(new Vector2(0, 0), 0);
        }





        // The blender is kept inside a box. For example, a cursor point at x=2.5 is held at
        // x=1.762407, and a point at y=0.2 is held at y=0.36.
        if (gameObject.transform.name == "blender")
        {
            curPosition.x = Mathf.Clamp(curPosition.x, -0.33f, 1.762407f);
            curPosition.y = Mathf.Clamp(curPosition.y, 0.36f, 0.91f);
            // Writing the clamped value here replaces the unclamped position set at the start of
            // the frame.
            gameObject.transform.position = curPosition;

            // Completion is read from mixing2's current sprite frame. This is checked on every
            // drag frame; the block runs once, as it removes the blender's Drag.
            if (GameObject.Find("mixing2").GetComponent<tk2dSprite>().CurrentSprite.name == "Untitled-1_0000_5")
            {

                Debug.Log("complete");
                // At completion the mixing animation and sound are stopped, whereas a plain
                // release only pauses them.
                GameObject.Find("botom").GetComponent<tk2dSpriteAnimator>().Stop();
                GameObject.Find("mixing2").GetComponent<tk2dSpriteAnimator>().Stop();
                GameObject.Find("Bs").GetComponent<AudioSource>().Stop();
                GameObject.Find("mixing2").GetComponent<Animator>().enabled = false;
                // The blender slides to x=8 over 1.5 seconds after a 0.5 second delay.
                GameObject.Find("blender").transform.DOMoveX(8f, 1.5f).SetDelay(0.5f);
                // Removing this Drag stops later drag frames from fighting the slide.
                Destroy(this);
                // firstMix limits the particles and the sound to the first frame that sees completion.
                if (firstMix == true)
                {

                    firstMix = false;
                    GameObject.Find("comp").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("mg").GetComponent<AudioSource>().PlayDelayed(0.5f);


                }
                // Plays the tweens that have the id "1". Destroy is deferred to the end of the
                // frame, so this line still runs.
                DOTween.Play("1");

            }
        }
        else
        {
            curPosition = gameObject.transform.position;
        }


        /************************************************************************MIXING END************************************************************************/
        /************************************************************************MODELING START************************************************************************/
        if (gameObject.transform.name == "rol")
        {




            // f2 is hidden in the same way f1 is hidden during mixing.
            GameObject.Find("f2").transform.DOScale(new Vector2(0, 0), 0);
            GameObject.Find("f2").GetComponent<Animator>().enabled = false;

            // A clamp with equal bounds pins x at 0, so the rolling object only moves vertically,
            // between -1.43 and -0.15.
            curPosition.x = Mathf.Clamp(curPosition.x, 0f, 0f);
            curPosition.y = Mathf.Clamp(curPosition.y, -1.43f, -0.15f);
            gameObject.transform.position = curPosition;

            Debug.Log("mode");



            // The isPlaying check starts the rolling sound once instead of restarting it on every
            // drag frame.
            if (!GameObject.Find("pr").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("pr").GetComponent<AudioSource>().Play();
            }




            // These tweens are created on every drag frame. Only "4" reaching full scale calls
            // rolldone.
            GameObject.Find("1").transform.DOScale(new Vector2(0.5f, 0.5f), 1.5f).SetDelay(1f);

            GameObject.Find("2").transform.DOScale(new Vector2(1f, 1f), 1.5f).SetDelay(0.5f);
            GameObject.Find("4").transform.DOScale(new Vector2(1f, 1f), 1.5f).SetDelay(2).OnComplete(rolldone);
            GameObject.Find("2").transform.DOScale(new Vector2(0f, 0f), 1.5f).SetDelay(1.5f);
            GameObject.Find("1").transform.DOScale(new Vector2(0f, 0f), 1.5f).SetDelay(1f);
            GameObject.Find("3").transform.DOScale(new Vector2(0f, 0f), 0f).SetDelay(0.2f);


            // This resumes every tween, including those paused by DOTween.PauseAll on release, so
            // rolling continues where it stopped.
            DOTween.PlayForwardAll();

        }


        /************************************************************************MODELING END************************************************************************/
        /************************************************************************BAKING START************************************************************************/
        if (gameObject.transform.name == "tray")
        {
            // The tray counts as inside the oven only when the drag point lies strictly within the
            // oven renderer's world bounds on x and y. z is ignored. With bounds x 1..3 and y
            // -1..1, the point (2,0) qualifies and (3,0) does not.
            if (curPosition.x > GameObject.Find("oven").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.y > GameObject.Find("oven").GetComponent<Renderer>().bounds.min.y)
                {
                    if (curPosition.x < GameObject.Find("oven").GetComponent<Renderer>().bounds.max.x)
                    {
                        if (curPosition.y < GameObject.Find("oven").GetComponent<Renderer>().bounds.max.y)
                        {
                            // Once this component is gone, OnMouseUp no longer reaches it, so the
                            // tray stays where it was dropped instead of returning to pos.
                            Destroy(GameObject.Find("tray").GetComponent<Drag>());
                            DOTween.Play("1");
                            Destroy(GameObject.Find("f2"));
                            FindObjectOfType<baking>().doorclose();

                        }
                    }
                }
            }
        }



        /************************************************************************BAKING END************************************************************************/



        if (ActionMoveEvent != null)
        {
            // Subscribers run after the step logic, so they see the position this frame has
            // settled on.
            ActionMoveEvent();
        }
    }


    void OnMouseUp()
    {
        // Releasing the blender pauses mixing2's animation and the Bs sound, stops botom, and
        // disables mixing2's Animator.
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
            // PauseAll pauses every active tween in DOTween, not only the rolling ones.
            DOTween.PauseAll();
            GameObject.Find("pr").GetComponent<AudioSource>().Stop();

        }

        if (gameObject.transform.name == "spoon")
        {

        }

        // The object returns to its press position on every release that still reaches this
        // component.
        gameObject.transform.position = pos;
        Cursor.visible = true;


        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }

    /// <summary>
    /// firstRoll makes the particles, the sound and the removal of "rol" happen only once. The move of
    /// "mod" runs on every call.
    /// </summary>
    void rolldone()
    {
        if (firstRoll)
        {
            firstRoll = false;
            GameObject.Find("comp").GetComponent<ParticleSystem>().Play();
            GameObject.Find("mg").GetComponent<AudioSource>().PlayDelayed(0f);

            GameObject.Find("3").transform.DOScale(new Vector2(0f, 0f), 0f);

            Destroy(GameObject.Find("rol"));
        }
        // The Vector2 target converts to a Vector3 with z 0. finger1 runs when mod arrives.
        GameObject.Find("mod").transform.DOMove(new Vector2(-0.01f, -0.93f), 1f).SetDelay(0.5f).OnComplete(finger1);
    }

    void finger1()
    {
        // Reverses the hiding done at drag start: f1 grows back to full size over one second and
        // its Animator is enabled again.
        GameObject.Find("f1").transform.DOScale(new Vector2(1f, 1f), 1f);
        GameObject.Find("f1").GetComponent<Animator>().enabled = true;
    }

}
