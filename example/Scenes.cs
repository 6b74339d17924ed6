// The game's nine scenes in build order, built as the editor's scenes would hold them: the objects
// that the scripts find by name or hold in their fields, with the components that they call. Art
// is blank placeholders: a sprite is just its name.
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// A scene's place in the list is the build index that LoadLevel(int) uses, and its name is
	/// what LoadLevel(string) matches; Engine.Start loads index 0, MainMenu. The two topping scenes
	/// share one builder, as do the two last scenes, each chosen by a flag.
	/// </summary>
	public static void Register ()
	{
		Engine.Scenes.Add (("MainMenu", Menu));
		Engine.Scenes.Add (("selection", Selection));
		Engine.Scenes.Add (("mixing", Mixing));
		Engine.Scenes.Add (("molding", Molding));
		Engine.Scenes.Add (("baking", Baking));
		Engine.Scenes.Add (("toping", () => Topping (false)));
		Engine.Scenes.Add (("LastScene", () => Last (false)));
		Engine.Scenes.Add (("topingsuperhero", () => Topping (true)));
		Engine.Scenes.Add (("LastScene 1", () => Last (true)));
	}

	static void Menu ()
	{
		Common (false);
		GameObject menu = O ("MainMenu").With<MainMenu> ();
		Btn ("play", 0f, 0f, menu);
		Btn ("moregames", -3f, -2.5f, menu);
		Btn ("privicy", 3f, -2.5f, menu);
		O ("BG").With<AudioSource> (a => a.Play ()).With<BgSoundScript> ();
	}

	static void Selection ()
	{
		Common (false);
		GameObject sel = O ("selection").With<selection> ();
		Btn ("cream", -2.5f, 0f, sel);
		Btn ("superhero", 2.5f, 0f, sel);
	}

	static void Mixing ()
	{
		Common (true);
		GameObject mix = O ("mixing");
		// The lambda runs inside With right after the script is added, so its panel field is set
		// before the script's first frame.
		mix.With<mixing> (m => m.first = Panel ("first", mix));
		// The hint starts at scale 0, and its tween to full size is created paused under id 22, so
		// it waits until that id is played.
		Hint ("f1", -4f, 1f).transform.DOScale (new Vector2 (1f, 1f), 1f).SetId ("22").Pause ();
		string [] items = { "flour", "baking", "jug", "suger", "eggs", "butter" };
		// The lambdas run at once inside With, so capturing the loop's i is fine. The six items
		// sit in a row at y 2.2, from x -5 to 5.5, 2.1 apart.
		for (int i = 0; i < items.Length; i++)
			O (items [i], -5f + 2.1f * i, 2.2f).With<BoxCollider> ().With<Drag> ().With<tk2dSprite> (s => s.SetSprite (items [i]))
				.With<jump> (j => { j.enabled = false; j.x = 1.2f; j.y = 0.9f; });
		// Scaled 2 by 1.2 at (0, -0.6), the bowl's collider spans x -1 to 1 and y -1.2 to 0.
		O ("bowl", 0f, -0.6f).With<BoxCollider> ().With<bowl_collider> ().transform.localScale = new Vector3 (2f, 1.2f, 1f);
		Fx ("fl", "bl", "jl", "sl", "comp", "end");
		Audio ("fs", "ms", "open", "Bs", "mg");
		O ("stop", 1.3f, 2.9f);
		foreach (string layer in new [] { "flour_layer", "baking_layer", "milk_layer", "suger_layer", "egg_layer" })
			O (layer, 0f, -0.6f, 0f);
		O ("egg", 0f, 0.5f, 0f).With<tk2dSprite> ().With<tk2dSpriteAnimator> (a => a.frames = Frames ("egg_", 3));
		O ("b1", 2.1f, 1f, 0.5f);
		O ("blender", 5f, -2f).With<BoxCollider> ().With<Drag> ().With<tk2dSprite> (s => s.SetSprite ("blender"));
		O ("mixing2", 0f, -0.6f, 0f).With<tk2dSprite> (s => s.SetSprite ("Untitled-1_0000_0"))
			.With<tk2dSpriteAnimator> (a => { a.frames = Frames ("Untitled-1_0000_", 6); a.fps = 2f; }).With<Animator> (a => a.enabled = false);
		O ("botom", 0f, -0.9f).With<tk2dSprite> ().With<tk2dSpriteAnimator> (a => a.frames = Frames ("botom_", 4));
		// The next button waits off screen at x 8; its half-second move to x 3.8 is a paused tween
		// under id 1.
		Btn ("next", 8f, -2.5f, mix).transform.DOMoveX (3.8f, 0.5f).SetId ("1").Pause ();
	}

	static void Molding ()
	{
		Common (true);
		GameObject mold = O ("molding");
		mold.With<molding> (m => m.first1 = Panel ("first1", mold));
		O ("rol", 0f, -0.8f).With<BoxCollider> ().With<Drag> ();
		O ("1", 0f, -0.8f);
		O ("2", 0f, -0.8f, 0f);
		O ("3", 0f, -0.8f);
		O ("4", 0f, -0.8f, 0f);
		Audio ("pr", "mg");
		Fx ("comp", "end");
		Hint ("f1", 0.8f, -1.6f);
		Hint ("f2", 0.8f, -0.3f);
		// The donut sprite is a child at the button's centre, so it moves with mod.
		GameObject mod = Btn ("mod", 8f, -0.93f, mold);
		O ("donet", 0f, 0f, 1f, mod).With<tk2dSprite> (s => s.SetSprite ("donet"));
		Btn ("next", 8f, -2.54f, mold);
	}

	static void Baking ()
	{
		Common (true);
		GameObject bake = O ("baking");
		bake.With<baking> (b => b.first2 = Panel ("first2", bake));
		O ("oven", 0f, 0.9f).With<Renderer> ().transform.localScale = new Vector3 (3f, 2.4f, 1f);
		O ("dor", 0f, 0.9f).With<tk2dSprite> (s => s.SetSprite ("door-close"));
		Btn ("open", 2.2f, 2.6f, bake);
		// The tray starts off screen at x -8, with a disabled one-jump to (-3, -2.2) that stays
		// idle until it is enabled.
		GameObject tray = O ("tray", -8f, -2.2f).With<BoxCollider> ().With<Drag> ();
		JumpIn (tray, -3f, -2.2f);
		O ("donet", -0.25f, 0f, 0.5f, tray).With<tk2dSprite> (s => s.SetSprite ("before-baking"));
		O ("donet2", 0.25f, 0f, 0.5f, tray).With<tk2dSprite> (s => s.SetSprite ("before-baking"));
		Audio ("ds", "drop", "ctik", "c", "mg");
		Fx ("frig", "b", "b1", "comp", "end");
		Hint ("f1", -3f, -1.2f);
		Hint ("f2", 0f, 0f);
		Hint ("f3", 1.5f, -1f);
		Hint ("f4", -1.5f, -1f);
		// These buttons send btn2 and btn1 rather than their own names, and they start with the
		// button component disabled.
		Btn ("ovenbtn2", 0.8f, -1.2f, bake, "btn2").GetComponent<tk2dButton> ().enabled = false;
		Btn ("ovenbtn", -0.8f, -1.2f, bake, "btn1").GetComponent<tk2dButton> ().enabled = false;
		Btn ("next", 8f, -2.5f, bake).transform.DOMoveX (3.8f, 0.5f).SetId ("5").Pause ();
	}

	/// <summary>toping, or with superhero topingsuperhero: the same scene but for the cream buttons and the spoon's counter.</summary>
	static void Topping (bool superhero)
	{
		Common (true);
		GameObject top = O (superhero ? "topingsuperhero" : "toping");
		MonoBehaviour script = superhero ? top.AddComponent<topingsuperhero> () : top.AddComponent<toping> ();
		// Both script types are set through this one reflection helper; a name that the chosen
		// script lacks makes GetField return null, and the call throws.
		void Field (string name, object value) => script.GetType ().GetField (name).SetValue (script, value);
		Field ("first3", Panel ("first3", top));
		// first2 is built active, then moved to z -2 and turned off, so its children oop, lettext
		// and ok1 start inactive with it.
		GameObject first2 = O ("first2");
		first2.transform.position = new Vector3 (0f, 0f, -2f);
		first2.SetActive (false);
		Field ("first2", first2);
		O ("oop", 0f, 1f, 0f, first2);
		O ("lettext", 0f, 0f, 0f, first2);
		// The button has scale 0 and no message, so ok1 sends its own name to the topping script.
		Btn ("ok1", 0f, -1.5f, top, null, 0f, first2);
		GameObject plate = O ("plate", -8f, -0.8f).With<BgSoundScript> ();
		JumpIn (plate, 0f, -0.8f);
		var sprinkles = new GameObject [3];
		for (int i = 0; i < sprinkles.Length; i++)
			sprinkles [i] = O ("sprinkle" + i, 20f, i).With<SpriteRenderer> (r => r.sprite = Sprite ("sprinkle" + i));
		// localPosition is set again after With, so cream1 sits at z -1 relative to the plate; its
		// 3 by 3 collider starts disabled.
		O ("cream1", 0f, 0f, 1f, plate).With<SpriteRenderer> ().With<BoxCollider> (c => { c.enabled = false; c.size = new Vector3 (3f, 3f, 1f); })
			.With<sprinkle_instiante> (s => s.sprinkle = sprinkles).transform.localPosition = new Vector3 (0f, 0f, -1f);
		O ("front", 0f, 0f, 1f, plate).With<SpriteRenderer> ();
		O ("fruit", 0f, 0.3f, 1f, plate).With<SpriteRenderer> ();
		O ("con", 0f, 0f, 1f, plate);
		GameObject spoon = O ("spoon", 8f, 0.59f).With<BoxCollider> ();
		if (superhero)
			spoon.With<Masking_triger1> ();
		else
			spoon.With<Masking_triger> ();
		O ("crsopn", 0f, 0.2f, 1f, spoon).With<SpriteRenderer> ();
		O ("crsopn1", 0f, -0.2f, 1f, spoon).With<SpriteRenderer> ();
		O ("plate1", 8f, 0.33f);
		GameObject mask = O ("mask", 0f, -0.8f);
		// The loop lays out 202 pieces in rows of 15, spaced 0.22 apart around the mask. i % 15 -
		// 7 gives the column, from -7 to 7, and the integer i / 15 minus 6.5 gives the row. Piece
		// 16 therefore sits at local (-1.32, -1.21), and the last row holds only 7 pieces. Each
		// piece gets a child m at scale 0.2 whose collider is tagged mask_object.
		for (int i = 0; i < 202; i++) {
			GameObject piece = O ("piece" + i, (i % 15 - 7) * 0.22f, (i / 15 - 6.5f) * 0.22f, 1f, mask);
			O ("m", 0f, 0f, 0.2f, piece).With<BoxCollider> ().tag = "mask_object";
		}
		Field ("mask", mask);
		Audio ("paint", "mg");
		Fx ("star", "end");
		Hint ("f1", 4f, -0.3f);
		Hint ("f2", 0f, 2f);
		Field ("clon", O ("clon", 20f, -5f).With<SpriteRenderer> ());
		O ("Panel", -5.8f, 0f).With<ScrollRect> (s => s.horizontalNormalizedPosition = s.verticalNormalizedPosition = 1f);
		var creams = new Sprite [8];
		var colors = new Color [8];
		GameObject cream = O ("cream", 5.8f, 0f);
		// As n runs from 0 to 7, the sprite number counts down while the suffix counts up: n = 0
		// gives Untitled-1_0007_t1, and n = 7 gives Untitled-1_0000_t8. Colours go from (1, 0,
		// 0.5) to (0.125, 0.875, 0.5). Buttons step down 0.7 from y 2.6 to -2.3. Superhero buttons
		// pass their index to ice_cg; the others pass their sprite to cream_cg.
		for (int n = 0; n < 8; n++) {
			creams [n] = Sprite ("Untitled-1_000" + (7 - n) + "_t" + (n + 1));
			colors [n] = new Color (1f - n / 8f, n / 8f, 0.5f);
			if (superhero)
				Ui ("ice" + n, 5.8f, 2.6f - 0.7f * n, top, "ice_cg", n, cream);
			else
				Ui ("c" + (n + 1), 5.8f, 2.6f - 0.7f * n, top, "cream_cg", creams [n], cream);
		}
		Field ("icecream", creams);
		Field ("color1", colors);
		// calls, args and names are read by the same index, so they must keep the same length and
		// order. Button 4, sp0, calls sprink with 0, and the last three make their call with no
		// argument.
		string [] calls = { "botom_cg", "botom_cg", "fruit_cg", "fruit_cg", "sprink", "sprink", "sprink", "boxtrue", "boxfalse", "scoral" };
		object [] args = { Sprite ("base0"), Sprite ("base1"), Sprite ("fruit0"), Sprite ("fruit1"), 0, 1, 2, null, null, null };
		string [] names = { "base0", "base1", "fr0", "fr1", "sp0", "sp1", "sp2", "boxtrue", "boxfalse", "scoral" };
		for (int i = 0; i < names.Length; i++)
			Ui (names [i], -5.8f, 2.6f - 0.55f * i, top, calls [i], args [i], null);
		Btn ("next", 8f, -2.5f, top).transform.DOMoveX (3.8f, 0.5f).SetId ("1").Pause ();
	}

	/// <summary>LastScene, or with one LastScene 1; Drag1's out stands in the first.</summary>
	static void Last (bool one)
	{
		Common (false);
		GameObject last = O (one ? "LastScene1" : "LastScene");
		if (one)
			last.With<LastScene1> ();
		else
			last.With<LastScene> ();
		Btn ("home", -3f, -3f, last);
		Btn ("replay", 0f, -3f, last);
		Btn ("rateus", 3f, -3f, last);
		O ("FinalScene").With<FinalScene> ();
		O ("DepthMask", 0f, 0f, 0.5f);
		// Only the first last scene has the draggable out, with its target out_ob above it.
		if (!one)
			O ("out", -4.5f, 1f).With<Drag1> (d => d.out_ob = O ("out_ob", -4.5f, 2f));
	}

	/// <summary>Every scene's click burst; with pause, the pause menu and its links.</summary>
	static void Common (bool pause)
	{
		O ("Click_Particale").With<Renderer> ().With<ParticleSystem> ().With<Click_Particle_Script> ();
		if (!pause)
			return;
		O ("Pause_Menu_New").With<AudioSource> ().With<Pause_Menu_New> ();
		O ("Links_Fun").With<Links_Fun> ();
		// PauseBtn is pushed to z -3 after it is built; Pick prefers the lowest z, so the pause
		// button wins over overlapping objects at z 0.
		GameObject p = O ("PauseBtn", -5.8f, 3.4f).With<BoxCollider> ().With<Pause_Menu_Get_Name> ();
		p.transform.position = new Vector3 (-5.8f, 3.4f, -3f);
		// The six menu items sit on the pause button at scale 0.6, with colliders disabled until
		// something turns them on.
		foreach (string name in new [] { "rate", "back", "home", "restart", "close", "fb" })
			O (name, 0f, 0f, 0.6f, p).With<BoxCollider> (c => c.enabled = false).With<Pause_Menu_Get_Name> ();
	}

	static GameObject O (string name, float x = 0f, float y = 0f, float scale = 1f, GameObject parent = null)
	{
		var g = new GameObject (name);
		if (parent != null)
			g.transform.parent = parent.transform;
		// The position is set after parenting because the parent setter keeps the world position;
		// setting localPosition last makes x and y relative to the parent.
		g.transform.localPosition = new Vector3 (x, y);
		g.transform.localScale = new Vector3 (scale, scale, 1f);
		return g;
	}

	/// <summary>
	/// With returns the GameObject rather than the component, so calls chain; set runs at once,
	/// before the next Step calls the script's Start.
	/// </summary>
	static GameObject With<T> (this GameObject g, Action<T> set = null) where T : Component, new()
	{
		T c = g.AddComponent<T> ();
		set?.Invoke (c);
		return g;
	}

	/// <summary>A tk2d button that sends message, or its own name, to target.</summary>
	static GameObject Btn (string name, float x, float y, GameObject target, string message = null, float scale = 1f, GameObject parent = null) =>
		O (name, x, y, scale, parent).With<BoxCollider> ().With<tk2dSprite> (s => s.SetSprite (name))
			.With<tk2dButton> (b => { b.targetObject = target; b.messageName = message ?? name; });

	/// <summary>A uGUI button: a click selects it and makes its call.</summary>
	static void Ui (string name, float x, float y, GameObject target, string method, object arg, GameObject parent)
	{
		// Each call makes a fresh object at scale 0.5, so every key is new; Host's click looks the
		// object up here.
		Host.Ui [O (name, x, y, 0.5f, parent)] = (target, method, arg);
	}

	/// <summary>An intro panel, off until its script shows it, holding its ok button at scale 0.</summary>
	static GameObject Panel (string name, GameObject script)
	{
		GameObject panel = O (name);
		// z -2 puts the panel and its ok button in front for Pick. The panel is turned off after
		// the button is added, so the button is inactive through its parent.
		panel.transform.position = new Vector3 (0f, 0f, -2f);
		Btn ("ok", 0f, 0f, script, null, 0f, panel);
		panel.SetActive (false);
		return panel;
	}

	/// <summary>A jump to (x, y), off until its script turns it on.</summary>
	static void JumpIn (GameObject g, float x, float y) =>
		g.With<jump> (j => { j.obj = g; j.x = x; j.y = y; j.jumpPower = 1f; j.numofjumps = 1; j.duration = 1f; j.enabled = false; });

	static GameObject Hint (string name, float x, float y) => O (name, x, y, 0f).With<Animator> (a => a.enabled = false);

	static void Fx (params string [] names) { foreach (string n in names) O (n).With<ParticleSystem> (); }

	static void Audio (params string [] names) { foreach (string n in names) O (n).With<AudioSource> (); }

	static Sprite Sprite (string name) => new Sprite { name = name };

	/// <summary>
	/// Names run from prefix0 up to count - 1: Frames ("botom_", 4) gives botom_0 to botom_3.
	/// </summary>
	static string [] Frames (string prefix, int count)
	{
		var frames = new string [count];
		for (int i = 0; i < count; i++)
			frames [i] = prefix + i;
		return frames;
	}
}
