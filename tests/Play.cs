// Drives the game as the example's commands do, on the engine stand-in's one shared world.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Play
{
	static StringWriter log;

	/// <summary>Starts on scene 0; a later level is then loaded by its build index, as LoadLevel does.</summary>
	public static string From (int level, string commands = "")
	{
		Engine.Out = log = new StringWriter ();
		Host.Start ();
		if (level > 0) {
			Application.LoadLevel (level);
			Engine.Step ();
		}
		return Then (commands);
	}

	public static string Then (string commands)
	{
		Host.Run (commands);
		return log.ToString ();
	}

	/// <summary>The spoon's strokes over the whole mask.</summary>
	public const string Spread = "press spoon\nmove 2.2 0.5\nmove -2.2 0.5\nmove -2.2 -0.3\nmove 2.2 -0.3\nmove 2.2 -1.2\nmove -2.2 -1.2\nmove -2.2 -2\nmove 2.2 -2\nrelease";

	/// <summary>The toping scene's intro, prompts and plate, up to the cream buttons.</summary>
	public const string ToCreams = "wait 3.2\nclick ok\nwait 8\nclick ok1\nwait 1.2";

	/// <summary>From a topping scene straight on to its last scene, the plate carried over.</summary>
	public const string ToLast = "wait 0.1\nclick next\nwait 1.8";

	public static GameObject G (string name) => Host.Find (name);
	public static T C<T> (string name) where T : Component => G (name).GetComponent<T> ();
	public static Vector3 P (string name) => G (name).transform.position;
	public static void At (string name, float x, float y)
	{
		Assert.Equal (x, P (name).x, 3);
		Assert.Equal (y, P (name).y, 3);
	}

	public static float Scale (string name) => G (name).transform.localScale.x;
	public static string Sprite (string name) => C<tk2dSprite> (name).CurrentSprite.name;
}
