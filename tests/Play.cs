using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's levels through the engine stand-in, as the start does.</summary>
static class Play
{
	static Play() => Levels.Register();

	/// <summary>A fresh run at character select, one frame in.</summary>
	public static void Select()
	{
		Fresh();
		Engine.LoadLevel(0);
		Engine.Step();
	}

	/// <summary>A fresh run of the stage with this squad (aircraft numbers, the leader first), as the menu leaves it.</summary>
	public static void Stage(params int[] squad)
	{
		Fresh();
		SelectCharacter.PlayerNumber = Enumerable.Range(0, 12).Select(i => i < squad.Length ? squad[i] : -1).ToArray();
		SelectCharacter.selectPlayerNum = squad.Length;
		CopyValue.CurrentPlayer = squad[0];
		Engine.LoadLevel(1);
		Engine.Step();
	}

	/// <summary>The scripts' statics that no level load resets, back at their start values.</summary>
	static void Fresh()
	{
		Engine.Reset();
		CharSelectSmoothFollow.CurrentSelect = 0;
		Name_tag_script.tagFlag = 1;
		Result_score.Totalhits = 0;
		Result_score.TotalShotNum = 0.0001f;
		StatusMagicPoint.MagicPoints = Enumerable.Repeat(100, 12).ToArray();
		StatusMagicPoint.MagicFlg = new bool[12];
		Continue.ContinueFlg = false;
		guidebug.displaydebug = 1;
		MixingCrossfade.hitL = MixingCrossfade.hitR = 0;
		MixingCrossfade.dontShot = false;
	}

	public static void Keys(params string[] held) => Engine.Step(held);

	/// <summary>A frame with the key held, then a frame with it released.</summary>
	public static void Press(string key)
	{
		Engine.Step(new[] { key });
		Engine.Step();
	}

	public static void Wait(double seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.StepTime); i++) Engine.Step();
	}

	public static GameObject Leader => SelectCharacter.currentPlayer;
	public static GameObject Find(string name) => GameObject.Find(name);
	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	public static IEnumerable<string> Texts => Engine.Gui.Where(r => r.Text != null).Select(r => r.Text);

	/// <summary>The GUI record showing this texture, or null.</summary>
	public static GuiRecord Shown(string texture) => Engine.Gui.FirstOrDefault(r => r.Texture == texture);

	public static int Count(string texture) => Engine.Gui.Count(r => r.Texture == texture);

	/// <summary>The text drawn at this screen point (a label's top-left corner).</summary>
	public static GuiRecord At(float x, float y) => Engine.Gui.FirstOrDefault(r => r.Rect.x == x && r.Rect.y == y && r.Text != null);

	public static bool Heard(string evt) => Engine.Events.Contains(evt);

	public static void Near(Vector3 expected, Vector3 actual, float tolerance) =>
		Assert.True(Vector3.Distance(expected, actual) <= tolerance, $"expected {expected}, got {actual}");
}
