using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Console output goes here; Printed returns and clears what commands wrote since its last
	/// call.
	/// </summary>
	static StringWriter output;

	static void Play (params string[] commands)
	{
		output = new StringWriter ();
		Console.SetOut (output);
		Program.Start ();
		Run (commands);
	}

	static void Run (params string[] commands)
	{
		foreach (string c in commands)
			Program.Run (c);
	}

	static string Printed ()
	{
		string s = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return s;
	}

	static Transform Of (string name)
	{
		return GameObject.Find (name).transform;
	}

	static bool Enabled (string name)
	{
		return GameObject.Find (name).GetComponent<BoxCollider> ().enabled;
	}

	static string Sprite ()
	{
		return GameObject.Find ("char").GetComponent<tk2dSprite> ().spriteName;
	}

	/// <summary>
	/// Tweens move in 0.02 s steps, so positions are checked within a tolerance rather than
	/// exactly.
	/// </summary>
	static void Near (float x, float y, Vector3 v, float within = 0.05f)
	{
		Assert.Equal (x, v.x, within);
		Assert.Equal (y, v.y, within);
	}

	/// <summary>
	/// The clone may land on either of two x positions; rounding to two decimals absorbs float
	/// error.
	/// </summary>
	static void OnSpot (string clone, float[] xs, float y)
	{
		Vector3 at = Of (clone).position;
		Assert.Contains (Math.Round (at.x, 2), new[] { Math.Round (xs [0], 2), Math.Round (xs [1], 2) });
		Assert.Equal (y, at.y, 0.01f);
	}

	[Fact]
	public void PickingFace2LoadsScene2WithTheSecondFace ()
	{
		// The ad count is static and Start never resets it, so only the increase is checked.
		int ads = AdsHandler.Instance.interstitials;
		Play ("load Scene1", "tap face2", "wait 0");
		Assert.Contains ("sb1 plays", Printed ());
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal ("face2", GameManager.Instance.charName);
		Assert.Equal ("character-2-0", Sprite ());
		Near (1, 0.85f, Of ("char").localScale);
		Assert.Equal (ads + 1, AdsHandler.Instance.interstitials);
	}

	[Fact]
	public void MusicIsKeptWhenOtherLevelsLoad ()
	{
		Play ("load Scene2", "load Scene3");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Single (GameObject.all, g => g.name == "music");
	}

	[Fact]
	public void FacesPulseForever ()
	{
		Play ("load Scene1", "wait 1");
		Near (1.1f, 1.1f, Of ("face1").localScale);
		Near (1, 1, Of ("face2").localScale);
		Run ("wait 0.5");
		Near (1.05f, 1.05f, Of ("face1").localScale);
		Near (1.1f, 1.1f, Of ("face2").localScale);
		Run ("wait 0.5");
		Near (1, 1, Of ("face1").localScale);
		Near (1, 1, Of ("face2").localScale);
	}

	[Fact]
	public void SettingsSlideTheMenuIn ()
	{
		Play ("load Scene1", "tap setting", "wait 0.5");
		Assert.Contains ("sb1 plays", Printed ());
		Near (-2.49f, 1.83f, Of ("home").position);
		Near (-2.49f, 0.66f, Of ("restart").position);
		Run ("load Scene2", "tap setting", "wait 0.8");
		Near (-2.49f, -0.54f, Of ("sound").position);
	}

	[Fact]
	public void HomeGoesBackToTheMenu ()
	{
		int ads = AdsHandler.Instance.interstitials;
		Play ();
		foreach (string level in new[] { "Scene1", "Scene2", "Scene3" })
		{
			Run ("load " + level, "tap home");
			Assert.Equal (0, Application.loadedLevel);
		}
		Assert.Equal (ads + 1, AdsHandler.Instance.interstitials);
	}

	[Fact]
	public void RestartBuildsTheSameLevelAgain ()
	{
		int ads = AdsHandler.Instance.interstitials;
		Play ();
		foreach (string level in new[] { "Scene1", "Scene2", "Scene3" })
		{
			Run ("load " + level);
			GameObject home = GameObject.Find ("home");
			Run ("tap restart");
			Assert.Equal (level, Application.levels [Application.loadedLevel]);
			// A different home object proves the level was built anew, not left in place.
			Assert.NotSame (home, GameObject.Find ("home"));
		}
		Assert.Equal (ads + 1, AdsHandler.Instance.interstitials);
	}

	[Fact]
	public void SoundButtonTurnsSoundOffAndOn ()
	{
		Play ("load Scene2", "tap sound");
		Assert.True (AudioListener.pause);
		Run ("tap sound");
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void EscapeLoadsThePreviousLevel ()
	{
		Play ();
		for (int level = 1; level <= 4; level++)
		{
			Run ("load " + Application.levels [level], "key Escape");
			Assert.Equal (level - 1, Application.loadedLevel);
		}
		Run ("load Scene4");
		// Set directly, Escape stays held through every frame of the wait, yet GetKeyDown is true
		// only in the first, so just one level is undone.
		Input.held = KeyCode.Escape;
		Run ("wait 0.1");
		Assert.Equal (3, Application.loadedLevel);
		// Run cleared the held key afterwards, so a key command works again.
		Run ("key Escape");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void ShowerThenTowelBringNext ()
	{
		Play ("load Scene2", "fade water1 1", "wait 0");
		Assert.True (Enabled ("towel"));
		Run ("fade water1 0", "wait 12");
		Near (-10, 0, Of ("shower").position);
		Near (-10, 0, Of ("towel").position);
		Near (2.3f, 3, Of ("next").position);
		Run ("tap next");
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void FaceWashGoesBrushShowerTowel ()
	{
		Play ("load Scene3", "fade mask1 1", "wait 0");
		Assert.True (Enabled ("shower"));
		Assert.False (Enabled ("towel"));
		Run ("fade mask1 0", "fade water1 1", "wait 0");
		Assert.True (Enabled ("towel"));
		Run ("fade water1 0", "wait 12");
		Near (-10, 0, Of ("brush").position);
		Near (-10, 0, Of ("shower").position);
		Near (0, -4.12f, Of ("fruits").position);
		Near (-10, 0, Of ("towel").position);
		Near (-10, 0, Of ("cream").position);
	}

	[Fact]
	public void FruitsDropOntoFace1AndTwoBringNext ()
	{
		int ads = AdsHandler.Instance.interstitials;
		Play ("load Scene1", "tap face1", "load Scene3", "tap pinapple", "tap water", "tap avocoda", "tap lemon", "wait 1.1");
		foreach (string fruit in new[] { "p", "w", "a", "l" })
			OnSpot (fruit + "(Clone)", new[] { -0.63f, 1.72f }, 0);
		Near (2, 3, Of ("next").position);
		Run ("tap next");
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal (ads + 2, AdsHandler.Instance.interstitials);
	}

	[Fact]
	public void InjectionClearsTheSpotsThenPlasterComes ()
	{
		Play ("load Scene4", "drag inj 3 4");
		// The stub camera passes the mouse point through, so the drag lands the injection at (3,
		// 4).
		Near (3, 4, Of ("inj").position, 0.1f);
		Run ("wait 9.2");
		foreach (string spot in new[] { "p1", "p2", "p3", "p4" })
			Near (0, 0, Of (spot).localScale);
		Near (-10, 0, Of ("inj").position);
		Near (0, -4, Of ("plaster").position);
	}

	[Fact]
	public void PlastersJumpOntoTheSpotsAndLockTheButtons ()
	{
		Play ("load Scene4");
		// The fourth plaster goes back to i1.
		string[] spots = { "i1", "i2", "i3", "i1" };
		for (int k = 1; k <= 4; k++)
		{
			Run ("tap pl" + k);
			// Tapping any plaster turns off all four buttons until its jump is done.
			Assert.All (new[] { "pl1", "pl2", "pl3", "pl4" }, b => Assert.False (Enabled (b)));
			Run ("wait 2");
			// The spots' positions come from Build: i1 is at (1, -1).
			Near (Of (spots [k - 1]).position.x, Of (spots [k - 1]).position.y, Of ("ppl" + k + "(Clone)").position);
		}
	}

	[Fact]
	public void ThreeFlagsBringNextWhichRequestsAnAd ()
	{
		int ads = AdsHandler.Instance.interstitials;
		// set writes the script's public fields through reflection; two of the three flags are not
		// enough.
		Play ("load Scene4", "set flag1 true", "set flag2 true", "set flag3 true");
		Near (2, 3, Of ("next").position);
		Run ("tap next", "wait 0");
		// Next from the last level asks for index 5, which is outside the list, so level 4 stays
		// loaded.
		Assert.Contains ("Level 5 couldn't be loaded", Printed ());
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal (ads + 1, AdsHandler.Instance.interstitials);
	}

	[Fact]
	public void TheChosenFaceDecidesLayoutAndSpots ()
	{
		// The face picked in Scene1 lives on in GameManager and shapes Scene3.
		Play ("load Scene1", "tap face1", "load Scene3", "wait 0");
		Assert.Equal ("character-1-0", Sprite ());
		Near (1, 1, Of ("char").localScale);
		Near (0, 0, Of ("mask").position);
		Run ("load Scene1", "tap face2", "load Scene3", "tap lemon", "wait 1.1");
		Near (1, 0.85f, Of ("char").localScale);
		Near (-0.3f, -4.88f, Of ("mask").position);
		OnSpot ("l(Clone)", new[] { -0.9f, 1.38f }, -0.5f);
		Run ("load Scene4", "wait 0");
		Assert.Equal ("character-2-0", Sprite ());
		Near (1, 0.85f, Of ("char").localScale);
	}

	[Fact]
	public void GatedButtonsDoNotAnswerUntilUsable ()
	{
		Play ("load Scene2", "tap towel");
		Assert.Contains ("towel does not answer", Printed ());
		Run ("fade water1 1", "wait 0", "tap towel");
		Assert.DoesNotContain ("does not answer", Printed ());
		Run ("load Scene4", "tap pl1", "tap pl2");
		Assert.Contains ("pl2 does not answer", Printed ());
		Assert.Null (GameObject.Find ("ppl2(Clone)"));
		Run ("wait 2", "tap pl2");
		Assert.NotNull (GameObject.Find ("ppl2(Clone)"));
	}

	[Fact]
	public void NothingFiresEarly ()
	{
		// A tenth of a second is too early for the towel and shower to react.
		Play ("load Scene3", "fade water1 1", "wait 0.1");
		Assert.False (Enabled ("towel"));
		Near (0, 0, Of ("shower").position);
		Run ("tap pinapple", "wait 1.1");
		Near (0, 0, Of ("next").position);
		Run ("load Scene4", "set flag1 true", "set flag3 true");
		Near (0, 0, Of ("next").position);
	}

	[Fact]
	public void InjectionRunsOnceAndSpotsShrinkInTurn ()
	{
		Play ("load Scene4", "drag inj 3 4", "wait 1");
		Near (1, 1, Of ("inj").position);
		Near (0.5f, 0.5f, Of ("p1").localScale);
		Near (1, 1, Of ("p2").localScale);
		// A second drag neither moves the injection nor restarts the spots.
		Run ("drag inj 5 5");
		Near (1, 1, Of ("inj").position);
		Run ("wait 2");
		Near (0, 0, Of ("p1").localScale);
		Near (0.5f, 0.5f, Of ("p2").localScale);
		Near (1, 1, Of ("p3").localScale);
	}
}
