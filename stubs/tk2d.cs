// Stands in for 2D Toolkit (tk2d), an engine add-on that no registry serves: its sprite, sprite
// animator and button, with the members that the game's scripts call. A sprite is just its name.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
	public override string ToString () => name;
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteDefinition CurrentSprite { get; private set; } = new tk2dSpriteDefinition ();
	public int SortingOrder { get; set; }

	public void SetSprite (string name) { CurrentSprite = new tk2dSpriteDefinition { name = name }; }
}

/// <summary>
/// While it plays, steps its object's tk2dSprite through the clip's frame names at the clip's rate
/// and stops on the last frame. Play starts a stopped clip from its first frame and leaves a paused
/// one paused; Resume goes on from where Pause left it.
/// </summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public string[] frames = new string[0];
	public float fps = 10f;
	public bool Playing => playing && !paused;
	bool playing, paused;
	float time;

	public void Play ()
	{
		if (playing)
			return;
		playing = true;
		time = 0f;
		Show ();
	}

	public void Stop () { playing = paused = false; }
	public void Pause () { paused = playing; }
	public void Resume () { paused = false; }

	void Update ()
	{
		if (!Playing)
			return;
		time += Time.deltaTime;
		Show ();
	}

	void Show ()
	{
		int frame = (int)(time * fps + 1e-3f);
		if (frame >= frames.Length - 1) {
			frame = frames.Length - 1;
			playing = paused = false;
		}
		if (frame >= 0)
			GetComponent<tk2dSprite> ().SetSprite (frames [frame]);
	}
}

/// <summary>A click on the button's object sends its message to its target; turned off, it does nothing.</summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";

	void OnMouseDown ()
	{
		if (enabled && targetObject != null)
			targetObject.SendMessage (messageName);
	}
}
