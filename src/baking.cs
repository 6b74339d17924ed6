/*
 * Runs a baking scene as a guided sequence. After a delay a panel appears; then each step handler
 * disables its own button and destroys the current hint object (f1 to f4). It also enables the
 * next button or hint, so the steps advance in a fixed order. Every object is found by name with
 * GameObject.Find on each use, so a renamed or missing scene object fails only at runtime.
 * Coroutines pace the DOTween, tk2d sprite, audio and particle effects, and wait ends by loading a
 * topping scene chosen from GameManager counters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class baking : MonoBehaviour {
    /// <summary>
    /// The panel that intro shows and ok hides; if it is left unassigned, intro fails at SetActive.
    /// </summary>
    public GameObject first2;

    // Use this for initialization
    void Start () {
        // The coroutine is started by its name as a string, so renaming intro stops the panel
        // without any compile error. The same applies to clos, bake and wait below.
        StartCoroutine("intro");

	
	}

    IEnumerator intro()
    {
        yield return new WaitForSeconds(1.5f);
        first2.SetActive(true);
        // Grows the ok button to full scale over 1.5 seconds, starting from whatever scale it has
        // in the scene.
        GameObject.Find("ok").transform.DOScale(new Vector2(1f, 1f), 1.5f);
    }
   
    void ok()
    {
        // Disabling the pressed button keeps a second press from running this step again.
        GameObject.Find("ok").GetComponent<tk2dButton>().enabled = false;
        first2.SetActive(false);
        GameObject.Find("tray").GetComponent<jump>().enabled = true;
        GameObject.Find("f1").GetComponent<Animator>().enabled = true;
        // A zero duration with a 1 second delay makes the hint jump to 0.6 scale one second later
        // rather than animate.
        GameObject.Find("f1").transform.DOScale(new Vector2(0.6f, 0.6f), 0f).SetDelay(1f);
    }
    void Update() {


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel -1);
        }
    }

    void open()
    {
        Destroy(GameObject.Find("f1"));
        GameObject.Find("open").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("dor").GetComponent<tk2dSprite>().SetSprite("door-open");
        GameObject.Find("ds").GetComponent<AudioSource>().Play();
        GameObject.Find("f2").GetComponent<Animator>().enabled = true;
        GameObject.Find("f2").transform.DOScale(new Vector2(1f, 1f), 0f);
    }

    public void doorclose()
    {
        StartCoroutine("clos");
    }

    IEnumerator  clos()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("dor").GetComponent<tk2dSprite>().SetSprite("door-close");
        // Sorting order 9 draws the closed door over sprites with a lower order.
        GameObject.Find("dor").GetComponent<tk2dSprite>().SortingOrder = 9;
        GameObject.Find("ovenbtn2").GetComponent<tk2dButton>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("f3").GetComponent<Animator>().enabled = true;
        GameObject.Find("f3").transform.DOScale(new Vector2(0.6f, 0.6f), 0f);

    }

    void btn2()
    {
        Destroy(GameObject.Find("f3"));
        GameObject.Find("ovenbtn2").GetComponent<tk2dButton>().enabled = false;
        // The dial turns to -50 degrees here and is turned back to 0 over 5.1 seconds in bake.
        GameObject.Find("ovenbtn2").transform.DORotate(new Vector3(0, 0, -50f), 1.5f, RotateMode.Fast);
        GameObject.Find("drop").GetComponent<AudioSource>().Play();
        GameObject.Find("ovenbtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("f4").GetComponent<Animator>().enabled = true;
        GameObject.Find("f4").transform.DOScale(new Vector2(0.6f, 0.6f), 0f).SetDelay(1f);
        
    }

    void btn1()
    {
        Destroy(GameObject.Find("f4"));
        GameObject.Find("ovenbtn").GetComponent<tk2dButton>().enabled = false;
        StartCoroutine("bake");
    }

    /// <summary>
    /// Timeline from the start: the knob turns at 0.5 s and starts back at 2.0 s, ending at 6.0 s.
    /// The dial starts back at 2.5 s and ends at 7.6 s. The baked sprites swap at 5.5 s and the
    /// door opens at 6.5 s. The tray moves at 8.0 s, the oven slides out at 10.0 s, the tray
    /// returns at 12.5 s, and the "5" tweens play at 13.0 s.
    /// </summary>
    IEnumerator bake()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("ovenbtn").transform.DORotate(new Vector3(0, 0, -100), 1.5f, RotateMode.Fast);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("frig").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("ctik").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("ovenbtn").transform.DORotate(new Vector3(0, 0, 0), 4f, RotateMode.Fast);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("ovenbtn2").transform.DORotate(new Vector3(0, 0, 0), 5.1f, RotateMode.Fast);
        yield return new WaitForSeconds(3f);
        GameObject.Find("donet").GetComponent<tk2dSprite>().SetSprite("after-baking");
        GameObject.Find("donet2").GetComponent<tk2dSprite>().SetSprite("after-baking");
        GameObject.Find("b").GetComponent<ParticleSystem>().Play();
        GameObject.Find("b1").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("c").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("dor").GetComponent<tk2dSprite>().SetSprite("door-open");
        GameObject.Find("mg").GetComponent<AudioSource>().Play();
        GameObject.Find("comp").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("tray").transform.DOMove(new Vector2(2.94f, -1.57f), 1.5f, false);
        yield return new WaitForSeconds(2f);
        GameObject.Find("oven").transform.DOMoveX(8f,1.5f,false);
        yield return new WaitForSeconds(2.5f);
        GameObject.Find("tray").transform.DOMove(new Vector2(0, -0.82f), 1.5f, false);
        yield return new WaitForSeconds(0.5f);
        // Plays the tweens whose id or target is "5".
        DOTween.Play("5");

    }
    void next()
    {
        StartCoroutine("wait");
     }

    IEnumerator wait()
    {
        // The end particles start first, and the 1.7 second wait lets them show before the scene
        // changes.
        GameObject.Find("end").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(1.7f);
        // These two checks are independent rather than else-if, so both loads are requested when
        // both counters are at least 1. When neither counter is at least 1, the scene stays.
        if (GameManager.Instance.cream >= 1)
        {
            Application.LoadLevel("toping");
        }
        if (GameManager.Instance.superhero >= 1)
        {
            Application.LoadLevel("topingsuperhero");
        }
    }
}
