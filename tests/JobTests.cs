// One test for each job of ../shared/jobs.md, played through the example's scenes.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// Each test starts at a numbered scene with From, goes on with Then, and searches the strings they
/// return for logged calls such as OpenURL or interstitial requests.
/// </summary>
public class JobTests
{
	[Fact]
	public void Music_plays_across_scenes_until_selection_escape ()
	{
		From (0, "wait 0.1");
		// The object is held by reference so later checks can compare identity across scene loads,
		// not just names.
		GameObject bg = G ("BG");
		Assert.True (bg.GetComponent<AudioSource> ().isPlaying);
		Then ("click play\nclick cream\nwait 0.1");
		Assert.Equal (2, Application.loadedLevel);
		// Assert.Same shows the music object found in level 2 is the very one from level 0,
		// carried over rather than rebuilt.
		Assert.Same (bg, G ("BG"));
		Assert.True (bg.GetComponent<AudioSource> ().isPlaying);
		// Two separate Escape presses with waits step back from level 2 through 1 to 0.
		Then ("key Escape\nwait 0.1\nkey Escape\nwait 0.1");
		Assert.Equal (0, Application.loadedLevel);
		// The held reference must be gone from Engine.All once the main menu is reached again, so
		// the music ends there.
		Assert.DoesNotContain (bg, Engine.All);
	}

	[Fact]
	public void Main_menu_buttons ()
	{
		// Neither URL button leaves the menu, so one log collects both OpenURL lines.
		string log = From (0, "click moregames\nclick privicy");
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", log);
		Assert.Contains ("OpenURL: https://privacy.example/privicy-policy", log);
		Then ("click play");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void Mouse_press_bursts_at_the_pointer ()
	{
		From (0, "wait 0.1");
		// The burst is checked idle first, so the playing state after the press can only come from
		// the press.
		Assert.Equal (20, C<Renderer> ("Click_Particale").sortingOrder);
		Assert.False (C<ParticleSystem> ("Click_Particale").isPlaying);
		Then ("press moregames");
		Vector3 p = G ("Click_Particale").transform.localPosition;
		// x and y are rounded to three places so small float error cannot fail the match; for
		// example -2.9999998 becomes -3, while z must be exactly -5.
		Assert.Equal ((-3f, -2.5f, -5f), ((float)System.Math.Round (p.x, 3), (float)System.Math.Round (p.y, 3), p.z));
		Assert.True (C<ParticleSystem> ("Click_Particale").isPlaying);
	}

	[Theory]
	[InlineData ("cream", 1, 0)]
	[InlineData ("superhero", 0, 1)]
	public void Recipe_choice_counts_its_recipe (string button, int cream, int superhero)
	{
		// Both counters start at 3, so reading 0 after entering level 1 proves they are reset
		// there.
		GameManager.Instance.cream = GameManager.Instance.superhero = 3;
		From (0, "click play\nwait 0.1");
		Assert.Equal ((0, 0), (GameManager.Instance.cream, GameManager.Instance.superhero));
		Assert.Equal (0.5f, C<AudioSource> ("BG").volume);
		string log = Then ("click " + button + "\nwait 0.1");
		// Each row gives the expected pair: cream yields (1, 0) and superhero (0, 1), so only the
		// chosen counter is set.
		Assert.Equal ((cream, superhero), (GameManager.Instance.cream, GameManager.Instance.superhero));
		Assert.Contains ("Interstitial ad asked for: ads", log);
		// Both choices lead to level 2 and both ask for an interstitial.
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void Mixing_pours_mixes_and_moves_on ()
	{
		From (2, "wait 1.4");
		// Hidden at 1.4 s and shown by 1.6 s, which brackets the hint's delay between those times.
		Assert.False (G ("first").activeSelf);
		Then ("wait 0.2");
		Assert.True (G ("first").activeSelf);
		Then ("wait 1.5\nclick ok\nwait 1.1");
		Assert.False (G ("first").activeSelf);
		// After ok the hint hides and the ok button is disabled while f1 reaches full scale.
		Assert.False (C<tk2dButton> ("ok").enabled);
		Assert.Equal (1f, Scale ("f1"), 3);
		// Moving the pressed flour 0.3 down drops it into the bowl.
		Then ("press flour\nmove 0 -0.3");
		Assert.Equal (0f, Scale ("f1"));
		// Drag is removed and the collider disabled, so the flour can no longer be picked up; the
		// f1 hint shrinks to 0.
		Assert.Null (C<Drag> ("flour"));
		Assert.False (C<BoxCollider> ("flour").enabled);
		// The completion particles stay off until the pour finishes.
		Assert.False (C<ParticleSystem> ("comp").isPlaying);
		Then ("release\nwait 4.5");
		// Flour layer full 4.5 s after release, with particles and the mg sound running.
		Assert.Equal (1f, Scale ("flour_layer"), 3);
		Assert.True (C<ParticleSystem> ("comp").isPlaying && C<AudioSource> ("mg").isPlaying);
		// Holding the blender at (0.5, 0.4) for 3 s runs the mix to its last frame, logs complete
		// and stops the Bs sound.
		string log = Then ("press blender\nmove 0.5 0.4\nwait 3");
		Assert.Contains ("complete", log);
		Assert.Equal ("Untitled-1_0000_5", Sprite ("mixing2"));
		Assert.False (C<AudioSource> ("Bs").isPlaying);
		Then ("release\nwait 2");
		// Two seconds after release the blender slides out to x 8 and next slides in to x 3.8.
		Assert.Equal (8f, P ("blender").x, 3);
		Assert.Equal (3.8f, P ("next").x, 3);
		Then ("click next\nwait 1.6");
		Assert.True (C<ParticleSystem> ("end").isPlaying);
		// At 1.6 s after next the level is still 2 and by 1.8 s it is 3, so the load is delayed
		// between those times.
		Assert.Equal (2, Application.loadedLevel);
		Then ("wait 0.2");
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void Molding_rolls_molds_and_moves_on ()
	{
		From (3, "wait 1.6");
		// first1 shows by 1.6 s and ok hides it.
		Assert.True (G ("first1").activeSelf);
		Then ("wait 1.5\nclick ok\npress rol\nmove 0.5 1");
		Assert.False (G ("first1").activeSelf);
		// The pin ends at (0, -0.15), not at the pointer offset of (0.5, 1).
		At ("rol", 0f, -0.15f);
		Assert.True (C<AudioSource> ("pr").isPlaying);
		Then ("wait 4");
		// Four seconds of holding finishes the rolling: rol is destroyed and comp plays.
		Assert.Null (G ("rol"));
		Assert.True (C<ParticleSystem> ("comp").isPlaying);
		Then ("release\nwait 6");
		At ("mod", -0.01f, -0.93f);
		// Six seconds after release mod arrives at (-0.01, -0.93) with the f1 hint at full scale.
		Assert.Equal (1f, Scale ("f1"), 3);
		Then ("click mod\nwait 1.6");
		// The first click sets donet to 0.8 and the second, after 5 s, to 1; mod then leaves to x
		// 8.
		Assert.Equal (0.8f, Scale ("donet"), 3);
		Then ("click mod\nwait 5");
		Assert.Equal (1f, Scale ("donet"), 3);
		Assert.Equal (8f, P ("mod").x, 3);
		At ("next", 3.84f, -2.54f);
		string log = Then ("click next\nwait 1.8");
		// next loads level 4 and asks for an interstitial.
		Assert.Equal (4, Application.loadedLevel);
		Assert.Contains ("Interstitial ad asked for: ads", log);
	}

	[Fact]
	public void Baking_bakes_and_moves_on_to_the_cream_topping ()
	{
		// cream 1 with superhero 0 makes next go to the cream topping at level 5.
		GameManager.Instance.cream = 1;
		GameManager.Instance.superhero = 0;
		From (4, "wait 3.2\nclick ok\nwait 1.1");
		At ("tray", -3f, -2.2f);
		Assert.True (C<Animator> ("f1").enabled);
		Then ("click open");
		Assert.Equal ("door-open", Sprite ("dor"));
		Assert.True (C<AudioSource> ("ds").isPlaying && C<Animator> ("f2").enabled);
		// Dragging the tray 0.9 up into the oven and letting go removes its Drag.
		Then ("press tray\nmove 0 0.9\nrelease");
		Assert.Null (C<Drag> ("tray"));
		Then ("wait 1.1");
		// About 1.1 s later the door closes at sorting order 9 and only ovenbtn2 is usable.
		Assert.Equal (("door-close", 9), (Sprite ("dor"), C<tk2dSprite> ("dor").SortingOrder));
		Assert.True (C<tk2dButton> ("ovenbtn2").enabled);
		// ovenbtn2 must turn to -50 degrees before ovenbtn is enabled, so the knobs go in that
		// order.
		Then ("click ovenbtn2\nwait 1.6");
		Assert.Equal (-50f, G ("ovenbtn2").transform.eulerAngles.z, 3);
		Assert.True (C<tk2dButton> ("ovenbtn").enabled);
		Then ("click ovenbtn\nwait 14.2");
		// 14.2 s after ovenbtn both knobs are back at 0, both donuts are baked and the door is
		// open again.
		Assert.Equal ((0f, 0f), (G ("ovenbtn").transform.eulerAngles.z, G ("ovenbtn2").transform.eulerAngles.z));
		Assert.Equal (("after-baking", "after-baking", "door-open"), (Sprite ("donet"), Sprite ("donet2"), Sprite ("dor")));
		At ("tray", 0f, -0.82f);
		Assert.Equal (8f, P ("oven").x, 3);
		Assert.Equal (3.8f, P ("next").x, 3);
		Then ("click next\nwait 1.8");
		Assert.Equal (5, Application.loadedLevel);
	}

	[Fact]
	public void Cream_topping_spreads_tops_and_finishes ()
	{
		From (5, "wait 3.2\nclick ok\nwait 5.6");
		// At 5.6 s oop is still at scale 0 while lettext is full.
		Assert.Equal ((0f, 1f), (Scale ("oop"), Scale ("lettext")));
		Then ("wait 2.4\nclick ok1\nwait 1.2");
		At ("plate", 0f, -0.8f);
		// c3 picks index 2: the t3 sprite goes to cream1, color1[2] tints both spoon sprites and
		// the picker hides.
		Then ("click c3");
		var top = G ("toping").GetComponent<toping> ();
		Assert.NotNull (C<Drag> ("spoon"));
		Assert.Equal ("Untitled-1_0005_t3", C<SpriteRenderer> ("cream1").sprite.name);
		Assert.Equal (top.color1 [2], C<SpriteRenderer> ("crsopn").color);
		Assert.Equal (top.color1 [2], C<SpriteRenderer> ("crsopn1").color);
		Assert.False (G ("cream").activeSelf);
		Then ("wait 1.6");
		At ("spoon", 3.99f, 0.59f);
		// Spread is a shared step script that sweeps the spoon over the cream.
		Then (Spread + "\nwait 1.6");
		Assert.Null (C<Drag> ("spoon"));
		// All 202 pieces, numbered 0 to 201, must be hidden after spreading.
		Assert.True (Enumerable.Range (0, 202).All (i => !G ("piece" + i).activeSelf));
		// Spoon and plate1 both leave to x 8.
		Assert.Equal ((8f, 8f), (P ("spoon").x, P ("plate1").x));
		Assert.True (C<ParticleSystem> ("star").isPlaying && C<AudioSource> ("paint").isPlaying);
		Then ("click base1\nwait 1.6\nclick fr0\nwait 1.6");
		// base1 and fr0 set the front and fruit sprites, and next stays off at x 8.
		Assert.Equal (("base1", "fruit0"), (C<SpriteRenderer> ("front").sprite.name, C<SpriteRenderer> ("fruit").sprite.name));
		Assert.Equal (8f, P ("next").x, 3);
		// With sp2 chosen and boxtrue set, one press on cream1 makes one sprinkle2 clone under con
		// and j becomes 1; boxfalse then disables cream1's collider.
		Then ("click sp2\nclick boxtrue\npress cream1\nrelease\nclick boxfalse\nwait 0.6");
		Assert.Equal ("sprinkle2(Clone)", G ("con").transform.GetChild (0).name);
		Assert.Equal (1, C<sprinkle_instiante> ("cream1").j);
		Assert.False (C<BoxCollider> ("cream1").enabled);
		Assert.Equal (3.8f, P ("next").x, 3);
		Then ("click scoral\nwait 2.6");
		// scoral scrolls the panel to the bottom, where verticalNormalizedPosition is 0.
		Assert.Equal (0f, C<ScrollRect> ("Panel").verticalNormalizedPosition);
		string log = Then ("click next\nwait 1.8");
		Assert.Equal (6, Application.loadedLevel);
		Assert.Contains ("Interstitial ad asked for: ads", log);
	}

	[Fact]
	public void Superhero_topping_picks_by_index ()
	{
		From (7, ToCreams + "\nclick ice5\nwait 1.6");
		var top = G ("topingsuperhero").GetComponent<topingsuperhero> ();
		// ice5 picks index 5; Assert.Same checks the sprite is the array's own object.
		Assert.Same (top.icecream [5], C<SpriteRenderer> ("cream1").sprite);
		Assert.Equal (top.color1 [5], C<SpriteRenderer> ("crsopn").color);
		Then (Spread);
		Assert.Null (C<Drag> ("spoon"));
		// Masking_triger1 keeps k at 202 after the spread.
		Assert.Equal (202, C<Masking_triger1> ("spoon").k);
		Then ("click next\nwait 1.8");
		Assert.Equal (8, Application.loadedLevel);
	}

	[Fact]
	public void Last_scene_takes_no_sprinkles_and_home_clears_the_plate_and_music ()
	{
		From (5, ToLast);
		GameObject bg = G ("BG");
		Assert.Equal (6, Application.loadedLevel);
		// In the last scene cream1 takes no presses, so j stays 0.
		Assert.False (C<BoxCollider> ("cream1").enabled);
		Then ("press cream1\nrelease");
		Assert.Equal (0, C<sprinkle_instiante> ("cream1").j);
		Then ("click home");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Null (G ("plate"));
		// home at level 0 leaves neither the plate nor the music.
		Assert.DoesNotContain (bg, Engine.All);
	}

	[Theory]
	[InlineData ("home", 0)]
	[InlineData ("replay", 1)]
	public void Last_scene_1_asks_for_an_ad (string button, int level)
	{
		// From level 7 the last scene is 8.
		From (7, ToLast);
		Assert.Equal (8, Application.loadedLevel);
		string log = Then ("click " + button);
		// Splitting on the phrase gives one part more than its count; for example 3 parts minus 1
		// means 2 requests.
		Assert.Equal (2, log.Split ("Interstitial ad asked for").Length - 1);
		Assert.Equal (level, Application.loadedLevel);
		Assert.Null (G ("plate"));
	}

	[Fact]
	public void Pause_menu_opens_closes_and_goes_home ()
	{
		string log = From (2, "click PauseBtn\nwait 0.6");
		Assert.Contains ("Interstitial ad asked for: ads", log);
		Assert.True (C<AudioSource> ("Pause_Menu_New").isPlaying);
		Assert.Equal (0.86f, G ("home").transform.localPosition.x, 3);
		Transform pause = G ("PauseBtn").transform;
		// Opening the pause menu fans home out to x 0.86 and enables the colliders of all six
		// buttons.
		Assert.All (Enumerable.Range (0, 6), i => Assert.True (pause.GetChild (i).GetComponent<BoxCollider> ().enabled));
		log = Then ("click fb");
		// 3 parts means the page URL appears twice in the log for one click.
		Assert.Equal (3, log.Split ("https://www.facebook.com/example.page/").Length);
		Then ("click close\nwait 0.6");
		Assert.All (Enumerable.Range (0, 6), i => Assert.False (pause.GetChild (i).GetComponent<BoxCollider> ().enabled));
		// Close disables the six buttons and draws home back onto the pause button.
		Assert.Equal (pause.position.x, P ("home").x, 3);
		Then ("click PauseBtn\nwait 0.6\nclick home\nwait 0.4");
		// home from the pause menu is still at level 2 after 0.4 s and at 0 after 0.6 s.
		Assert.Equal (2, Application.loadedLevel);
		Then ("wait 0.2");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void Drag1_centres_carries_out_ob_and_snaps_back ()
	{
		From (5, ToLast + "\npress out\nmove -3 0");
		// out is centred on the pointer and carries out_ob with it at z 0.
		At ("out", -3f, 0f);
		At ("out_ob", -3f, 0f);
		Assert.Equal (0f, P ("out_ob").z);
		Then ("release");
		// On release out snaps back to (-4.5, 1).
		At ("out", -4.5f, 1f);
	}

	[Fact]
	public void Depth_mask_is_added_strictly_inside_the_rect_when_rate_call_is_set ()
	{
		From (6, "wait 0.1");
		var final = G ("FinalScene").GetComponent<FinalScene> ();
		try {
			// (1.5, -1) is inside the rect and gets a mask, (2, 0) is not strictly inside, and (0,
			// 0) comes with the flag off, so one mask results.
			GameManager.Instance.b_isRateCall = true;
			final.AddMask (1.5f, -1f);
			final.AddMask (2f, 0f);
			GameManager.Instance.b_isRateCall = false;
			final.AddMask (0f, 0f);
		} finally {
			// The flag is shared through GameManager.Instance and is reset even if AddMask throws,
			// so later tests start without it.
			GameManager.Instance.b_isRateCall = false;
		}
		GameObject [] masks = Engine.All.Where (g => g.name == "DepthMask(Clone)").ToArray ();
		Assert.Single (masks);
		Assert.Equal ((1.5f, -1f), (masks [0].transform.position.x, masks [0].transform.position.y));
	}

	[Theory]
	[InlineData (2, "mixing", "finger1", "f1")]
	[InlineData (3, "molding", "finger1", "f1")]
	[InlineData (3, "molding", "finger2", "f2")]
	[InlineData (5, "toping", "f2", "f2")]
	[InlineData (7, "topingsuperhero", "f2", "f2")]
	public void Hints_show (int level, string script, string method, string hint)
	{
		// Each row sends the named method to the named script in that scene and expects the hint
		// at full scale and animating 1.1 s later.
		From (level, "send " + script + " " + method + "\nwait 1.1");
		Assert.Equal (1f, Scale (hint), 3);
		Assert.True (C<Animator> (hint).enabled);
	}
}
