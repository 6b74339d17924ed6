/*
 * Runs a scripted pour when an ingredient enters the bowl's trigger, choosing the script by the
 * entering object's name. Each ingredient branch removes the object's Drag component and disables
 * its BoxCollider so it can't be dragged again or trigger twice. It then chains delayed DOTween
 * tweens, particles and sounds that tip the object over the bowl, grow a fill layer and send it
 * off to the right. Fill tweens end in complete, eggs go through eggcrack first, and butter starts
 * reparent. The blender branch either starts the mix or stops it once the mixing sprite shows a
 * given frame, and every scene object is found by name on each call.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class bowl_collider : MonoBehaviour {

	/// <summary>
	/// The name checks are independent ifs with distinct names, so an object whose name matches
	/// none of them is ignored.
	/// </summary>
	void OnTriggerEnter(Collider col){

		if (col.gameObject.name == "flour") {
			Debug.Log("collidjjjjkjkjkjkkkkkkkk");
			Destroy(col.gameObject.GetComponent<Drag>());
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			col.gameObject.transform.DORotate(new Vector3(0, 0, 90f), 1.5f);
			col.GetComponent<tk2dSprite>().SetSprite("flour-1");
			// Timing in the flour branch, measured from the trigger: the tilt to 90° runs 0–1.5 s,
			// the two-hop jump to the jump component's x, y runs 0.8–2.3 s, the layer grows
			// 1.7–4.2 s, the tilt back runs 4–5.5 s and the slide to x = 8 runs 5–6.5 s.
			col.gameObject.transform.DOJump(new Vector3(col.gameObject.GetComponent<jump>().x, col.gameObject.GetComponent<jump>().y, 0f), 2f, 2, 1.5f).SetDelay(0.8f);
		
			GameObject.Find("fl").GetComponent<ParticleSystem>().Play();
			GameObject.Find("fs").GetComponent<AudioSource>().PlayDelayed(1.5f);
			// The fill layer must start at a smaller scale for this grow-to-1 tween to show; complete
			// then plays the completion effect when it ends.
			GameObject.Find("flour_layer").transform.DOScale(new Vector2(1,1),2.5f).SetDelay(1.7f).OnComplete(complete);
			col.gameObject.transform.DORotate(new Vector3(0, 0, 0f),1.5f).SetDelay(4f);
			col.transform.DOMoveX(8f,1.5f).SetDelay(5);
			// Plays the tweens with DOTween id "2"; each ingredient branch plays a different id.
			DOTween.Play("2");
			
		}
		
		if (col.gameObject.name == "baking") {
			Debug.Log("collidjjjjkjkjkjkkkkkkkk");
			Destroy(col.gameObject.GetComponent<Drag>());
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			col.gameObject.transform.DORotate(new Vector3(0, 0, 90f), 1.5f);
			col.gameObject.transform.DOJump(new Vector3(col.gameObject.GetComponent<jump>().x, col.gameObject.GetComponent<jump>().y, 0f), 2f, 2, 1.5f).SetDelay(0.8f);
			
		
			// Baking reuses the flour pour sound "fs"; only the particle object, fill layer and
			// tween id differ, and the sprite is not swapped.
			GameObject.Find("bl").GetComponent<ParticleSystem>().Play();
			GameObject.Find("fs").GetComponent<AudioSource>().PlayDelayed(1.5f);
			
			GameObject.Find("baking_layer").transform.DOScale(new Vector2(1,1),2.5f).SetDelay(1.7f).OnComplete(complete);
			col.gameObject.transform.DORotate(new Vector3(0, 0, 0f),1.5f).SetDelay(4f);
			col.transform.DOMoveX(8f,1.5f).SetDelay(5);
			DOTween.Play("4");
			
		}

		if (col.gameObject.name == "jug") {
			Debug.Log("collidjjjjkjkjkjkkkkkkkk");
			Destroy(col.gameObject.GetComponent<Drag>());
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			// The jug tilts to 80° rather than 90°, and its layer grows from 1.9 to 4.7 s, so the
			// fill is still growing when the tilt back begins at 4 s.
			col.gameObject.transform.DORotate(new Vector3(0, 0, 80f), 1.5f);
			col.gameObject.transform.DOJump(new Vector3(col.gameObject.GetComponent<jump>().x, col.gameObject.GetComponent<jump>().y, 0f), 2f, 2, 1.5f).SetDelay(0.8f);
			
		
			GameObject.Find("jl").GetComponent<ParticleSystem>().Play();
			GameObject.Find("ms").GetComponent<AudioSource>().PlayDelayed(1.5f);
			
			GameObject.Find("milk_layer").transform.DOScale(new Vector2(1,1),2.8f).SetDelay(1.9f).OnComplete(complete);
			col.gameObject.transform.DORotate(new Vector3(0, 0, 0f),1.5f).SetDelay(4f);
			col.transform.DOMoveX(8f,1.5f).SetDelay(5);
			DOTween.Play("3");
			
		}


		if (col.gameObject.name == "suger") {
			Debug.Log("collidjjjjkjkjkjkkkkkkkk");
			Destroy(col.gameObject.GetComponent<Drag>());
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			// Before pouring, "stop" is moved to y = 3.03 by a zero-length tween after 0.2 s, the
			// "open" sound plays, and "stop" is destroyed at 0.9 s.
			GameObject.Find("stop").transform.DOMoveY(3.03f,0f).SetDelay(0.2f);
			GameObject.Find("open").GetComponent<AudioSource>().Play();
			Destroy(GameObject.Find("stop"),0.9f);
			// Unlike the other pours, the tilt here is delayed 0.8 s so it starts together with
			// the jump.
			col.gameObject.transform.DORotate(new Vector3(0, 0, 80f), 1.5f).SetDelay(0.8f);
			col.gameObject.transform.DOJump(new Vector3(col.gameObject.GetComponent<jump>().x, col.gameObject.GetComponent<jump>().y, 0f), 2f, 2, 1.5f).SetDelay(0.8f);
			
		
			GameObject.Find("sl").GetComponent<ParticleSystem>().Play();
			GameObject.Find("fs").GetComponent<AudioSource>().PlayDelayed(1.5f);
			
			GameObject.Find("suger_layer").transform.DOScale(new Vector2(1,1),2.8f).SetDelay(1.9f).OnComplete(complete);
			col.gameObject.transform.DORotate(new Vector3(0, 0, 0f),1.5f).SetDelay(4f);
			col.transform.DOMoveX(8f,1.5f).SetDelay(5);
			DOTween.Play("5");
			
		}

		if (col.gameObject.name == "eggs") {
			Debug.Log("collidjjjjkjkjkjkkkkkkkk");
			Destroy(col.gameObject.GetComponent<Drag>());
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			// The object named "eggs" slides off at 1.2 s without tipping; the separate "egg"
			// object does the pour.
			GameObject.Find("eggs").transform.DOMoveX(8f,1.5f).SetDelay(1.2f);
			// Eggs scale up "egg" instead of pouring; eggcrack chains the crack animation and the egg
			// layer growth.
			GameObject.Find("egg").transform.DOScale(new Vector2(1,1),1.5f).SetDelay(1f).OnComplete(eggcrack);
			// The egg grows from 1 to 2.5 s, so eggcrack's layer growth runs from 3.5 to 5.3 s,
			// overlapping the egg's exit from 4 to 5.5 s.
			GameObject.Find("egg").transform.DOMoveX(8f,1.5f).SetDelay(4);
			DOTween.Play("6");
			
		}


		if (col.gameObject.name == "butter") {
			Debug.Log("collidjjjjkjkjkjkkkkkkkk");
			Destroy(col.gameObject.GetComponent<Drag>());
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			// Butter is moved to a fixed point over 0.5 s instead of jumping; b1 then slides to
			// its place in the bowl from 1.2 to 2.7 s.
			col.transform.DOMove(new Vector2(2.11593f,1.004961f),0.5f);
			GameObject.Find("b1").transform.DOMove(new Vector2(-0.5751425f,-1.007055f),1.5f).SetDelay(1.2f).OnComplete(complete);
			// Coroutine reparent moves the butter pieces after 3s, once the slide into the bowl has
			// finished.
			StartCoroutine("reparent");
			// reparent fires at 3 s, so b1 is already under "bowl" when butter starts its slide to
			// x = 8 at 4 s.
			GameObject.Find("butter").transform.DOMoveX(8f,1.5f).SetDelay(4);
			DOTween.Play("7");
			
		}

		// This matches the same name as the branch above; the else keeps one butter drop to that branch.
		else if (col.gameObject.name == "butter") {
			Debug.Log("collidjjjjkjkjkjkkkkkkkk");
			Destroy(col.gameObject.GetComponent<Drag>());
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			col.transform.DOMove(new Vector2(2.11593f,1.004961f),0.5f);
			GameObject.Find("b1").transform.DOMove(new Vector2(-0.5751425f,-1.007055f),1.5f).SetDelay(1.2f).OnComplete(complete);
			StartCoroutine("reparent");
			GameObject.Find("butter").transform.DOMoveX(8f,1.5f).SetDelay(4);
			
		}

		if (col.gameObject.name == "blender") {
				Debug.Log("collidjjjjkjkjkjkkkkkkkk");
				// The branch taken depends on which frame mixing2's sprite shows when the blender
				// enters, so each entry either starts mixing or finishes it.
				if(GameObject.Find("mixing2").GetComponent<tk2dSprite>().CurrentSprite.name == "Untitled-1_0000_5"){
				Debug.Log("complete");
				// Finish case: halts both sprite animators and the blender sound, disables
				// mixing2's Animator, and plays the completion effect with its sound delayed 0.5
				// s.
				GameObject.Find("botom").GetComponent<tk2dSpriteAnimator>().Stop();
				GameObject.Find("mixing2").GetComponent<tk2dSpriteAnimator>().Stop();
				GameObject.Find("Bs").GetComponent<AudioSource>().Stop();
				GameObject.Find("mixing2").GetComponent<Animator>().enabled = false;
				GameObject.Find("comp").GetComponent<ParticleSystem>().Play();
				GameObject.Find("mg").GetComponent<AudioSource>().PlayDelayed(0.5f);


				}else{

				// Start case: all six fill objects, butter's b1 included, shrink to zero over 0.5
				// s so only the mixing sprite remains.
				GameObject.Find("flour_layer").transform.DOScale(new Vector2(0,0),0.5f);
				GameObject.Find("egg_layer").transform.DOScale(new Vector2(0,0),0.5f);
				GameObject.Find("suger_layer").transform.DOScale(new Vector2(0,0),0.5f);
				GameObject.Find("b1").transform.DOScale(new Vector2(0,0),0.5f);
				GameObject.Find("baking_layer").transform.DOScale(new Vector2(0,0),0.5f);
				GameObject.Find("milk_layer").transform.DOScale(new Vector2(0,0),0.5f);


		        GameObject.Find("mixing2").GetComponent<Animator>().enabled = true;
				GameObject.Find("botom").GetComponent<tk2dSpriteAnimator>().Play();
				GameObject.Find("Bs").GetComponent<AudioSource>().Play();

				// A zero duration sets mixing2 to full size at once before its sprite animation
				// plays.
				GameObject.Find("mixing2").transform.DOScale(new Vector2(1,1),0f);
				GameObject.Find("mixing2").GetComponent<tk2dSpriteAnimator>().Play();
				GameObject.Find("mixing2").GetComponent<tk2dSpriteAnimator>().Resume();
				}

		}

	}
	/// <summary>
	/// Waits 3 s, then detaches butter from its parent and parents b1 to bowl, so b1 follows the
	/// bowl's transform from then on.
	/// </summary>
	IEnumerator reparent(){
		yield return new WaitForSeconds(3f);
		GameObject.Find("butter").transform.parent = null;
		GameObject.Find("b1").transform.parent = GameObject.Find("bowl").transform;
	}
	/// <summary>
	/// Completion effect shared by each fill tween's OnComplete and by b1's slide; it runs once per
	/// finished layer, and a delay of 0 plays the sound at once.
	/// </summary>
	void complete(){
		GameObject.Find("comp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("mg").GetComponent<AudioSource>().PlayDelayed(0f);
		}
		/// <summary>
		/// Called when the egg has finished growing: plays its crack animation, then grows
		/// egg_layer after 1 s over 1.8 s and ends with complete.
		/// </summary>
		void eggcrack(){
		GameObject.Find("egg").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find("egg_layer").transform.DOScale(new Vector2(1,1),1.8f).SetDelay(1).OnComplete(complete);
		}

}
