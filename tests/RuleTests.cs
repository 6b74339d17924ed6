// The rules, branches and error paths that the jobs rest on.
using UnityEngine;
using Xunit;
using static Play;

public class RuleTests
{
	[Fact]
	public void Blender_stays_inside_its_box ()
	{
		// Moving (3, 3) stops at the box's upper corner.
		From (2, "press blender\nmove 3 3");
		At ("blender", 1.762407f, 0.91f);
		Then ("move -3 -3");
		// Moving (-3, -3) stops at the lower corner.
		At ("blender", -0.33f, 0.36f);
	}

	[Fact]
	public void Released_blender_pauses_the_mix_and_a_new_hold_goes_on_from_there ()
	{
		From (2, "press blender\nmove 0.5 0.4\nwait 1\nrelease");
		string frame = Sprite ("mixing2");
		// After 1 s of mixing the frame is not yet the last one.
		Assert.NotEqual ("Untitled-1_0000_5", frame);
		Assert.True (C<AudioSource> ("Bs").paused);
		Assert.False (C<Animator> ("mixing2").enabled);
		Then ("wait 3");
		// With the sound paused and the animator off, the frame holds for 3 s.
		Assert.Equal (frame, Sprite ("mixing2"));
		Then ("press blender\nmove 0.5 0.4\nwait 1.6");
		// A new hold continues from the held frame: 1 s plus 1.6 s reaches the last frame.
		Assert.Equal ("Untitled-1_0000_5", Sprite ("mixing2"));
	}

	[Fact]
	public void Blender_outside_the_bowl_does_not_mix ()
	{
		From (2, "press blender\nmove 1.7 0.9\nwait 3");
		// At (1.7, 0.9) the blender is outside the bowl, so the frame stays at _0 and Bs never
		// plays.
		Assert.Equal ("Untitled-1_0000_0", Sprite ("mixing2"));
		Assert.False (C<AudioSource> ("Bs").isPlaying);
	}

	[Fact]
	public void Eggs_crack_and_fill_the_egg_layer ()
	{
		From (2, "press eggs\nmove 0 -0.3\nrelease\nwait 3");
		Assert.Equal ("egg_2", Sprite ("egg"));
		Then ("wait 3");
		// The egg cracks by 3 s and its layer is full by 6 s.
		Assert.Equal (1f, Scale ("egg_layer"), 3);
	}

	[Fact]
	public void Rolling_goes_on_only_while_the_pin_is_held ()
	{
		From (3, "wait 3.2\nclick ok\npress rol\nmove 0 -1\nwait 1\nrelease\nwait 5");
		Assert.NotNull (G ("rol"));
		// One second of rolling is not enough: rol remains, hint 4 stays at 0 and pr stops on
		// release.
		Assert.Equal (0f, Scale ("4"));
		Assert.False (C<AudioSource> ("pr").isPlaying);
		Then ("press rol\nwait 3");
		// A second hold of 3 s finishes the roll, making 4 s in all as in the job test.
		Assert.Null (G ("rol"));
	}

	[Fact]
	public void Tray_let_go_outside_the_oven_leaves_the_door_open_and_the_knobs_off ()
	{
		From (4, "wait 3.2\nclick ok\nwait 1.1\nclick open\npress tray\nmove -4 -1\nrelease\nwait 1.2");
		Assert.NotNull (C<Drag> ("tray"));
		// A tray dropped away from the oven keeps its Drag and returns to (-3, -2.2).
		At ("tray", -3f, -2.2f);
		Assert.Equal ("door-open", Sprite ("dor"));
		Then ("click ovenbtn2\nclick ovenbtn\nwait 2");
		// With the tray outside, both knobs ignore clicks and stay at 0.
		Assert.Equal ((0f, 0f), (G ("ovenbtn2").transform.eulerAngles.z, G ("ovenbtn").transform.eulerAngles.z));
	}

	[Fact]
	public void Baking_next_with_neither_recipe_loads_nothing ()
	{
		GameManager.Instance.cream = GameManager.Instance.superhero = 0;
		From (4, "click next\nwait 2");
		Assert.True (C<ParticleSystem> ("end").isPlaying);
		// With neither count set, next still plays the end particles but no scene loads.
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void Only_mask_pieces_count_for_the_spoon ()
	{
		From (5, "wait 0.1");
		GameObject spoon = G ("spoon");
		// cream1's collider is not a mask piece, so k stays at 202.
		spoon.SendMessage ("OnTriggerEnter", C<BoxCollider> ("cream1"));
		Assert.Equal (202, spoon.GetComponent<Masking_triger> ().k);
		Transform piece = G ("mask").transform.GetChild (0);
		spoon.SendMessage ("OnTriggerEnter", piece.GetChild (0).GetComponent<BoxCollider> ());
		// A mask piece's child collider lowers k by one to 201 and hides the piece.
		Assert.Equal (201, spoon.GetComponent<Masking_triger> ().k);
		Assert.False (piece.gameObject.activeSelf);
	}

	[Fact]
	public void A_new_cream_brings_the_mask_back_and_clears_the_sprinkles_but_an_unknown_one_keeps_the_colours ()
	{
		From (5, ToCreams + "\nclick sp1\nclick boxtrue\npress cream1\nrelease");
		Transform piece = G ("mask").transform.GetChild (7);
		piece.gameObject.SetActive (false);
		Assert.Equal (1, G ("con").transform.childCount);
		// An unknown sprite still reactivates hidden pieces and removes the sprinkles, but the
		// spoon colour falls back to white.
		G ("toping").SendMessage ("cream_cg", new Sprite { name = "other" });
		Then ("wait 0.1");
		Assert.True (piece.gameObject.activeSelf);
		Assert.Equal (0, G ("con").transform.childCount);
		Assert.Equal ("other", C<SpriteRenderer> ("cream1").sprite.name);
		Assert.Equal (Color.white, C<SpriteRenderer> ("crsopn").color);
	}

	[Theory]
	[InlineData (5)]
	[InlineData (7)]
	public void Escape_held_in_a_topping_goes_back_to_baking_without_the_plate (int level)
	{
		// Three frames of Escape in either topping return to baking at level 4, and the plate is
		// destroyed.
		From (level, "wait 0.1\nkey Escape\nkey Escape\nkey Escape\nwait 0.1");
		Assert.Equal (4, Application.loadedLevel);
		Assert.Null (G ("plate"));
	}

	[Theory]
	[InlineData (2, "", 1)]
	[InlineData (3, "", 2)]
	[InlineData (4, "", 3)]
	[InlineData (5, ToLast, 5)]
	[InlineData (7, ToLast, 7)]
	public void Escape_held_for_several_frames_goes_back_one_scene (int level, string to, int back)
	{
		From (level, to + "\nwait 0.1\nkey Escape\nkey Escape\nkey Escape\nwait 0.1");
		Assert.Equal (back, Application.loadedLevel);
	}

	[Fact]
	public void Last_scene_replay_rate_and_escape_each_drop_the_plate ()
	{
		// Each From starts a new run, so all three exits begin from the same last scene.
		From (5, ToLast + "\nclick replay");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Null (G ("plate"));
		string log = From (5, ToLast + "\nclick rateus\nwait 0.1");
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.example.superhero.sweet.donuts.kids.cooking.shop.game", log);
		Assert.Null (G ("plate"));
		From (5, ToLast);
		GameObject plate = G ("plate");
		Then ("key Escape");
		Assert.Equal (5, Application.loadedLevel);
		// Escape stays at level 5 but still destroys the plate held from before.
		Assert.DoesNotContain (plate, Engine.All);
	}

	[Theory]
	[InlineData ("restart", 3)]
	[InlineData ("back", 1)]
	public void Pause_menu_restart_and_back (string button, int level)
	{
		From (3, "click PauseBtn\nwait 0.6\nclick " + button + "\nwait 0.6");
		// restart reloads level 3, while back goes to level 1.
		Assert.Equal (level, Application.loadedLevel);
	}

	[Fact]
	public void Pause_menu_fans_left_when_right_is_set_and_rate_opens_the_store ()
	{
		From (4, "wait 0.1");
		C<Pause_Menu_New> ("Pause_Menu_New").Right = true;
		string log = Then ("click PauseBtn\nwait 0.6\nclick rate\nwait 0.6");
		// With Right set, offsets are mirrored: home goes to -0.86 instead of 0.86.
		Assert.Equal (-0.86f, G ("home").transform.localPosition.x, 3);
		Assert.Equal (-1.642f, G ("fb").transform.localPosition.x, 3);
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.example.superhero.sweet.donuts.kids.cooking.shop.game", log);
	}
}
