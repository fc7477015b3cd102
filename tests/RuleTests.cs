/*
 * Each test starts a fresh run at character select or on the stage, drives it frame by frame with
 * held or pressed keys, then checks the scripts' static fields, the GUI records drawn that frame,
 * and the engine's errors and events.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
	/// <summary>
	/// Picks three aircraft in a row: z takes the highlighted one and left moves to the next, so a
	/// fresh select gives 1, 2 and 3.
	/// </summary>
	static void PickFirstThree()
	{
		Play.Press("z");
		Play.Press("left");
		Play.Press("z");
		Play.Press("left");
		Play.Press("z");
	}

	[Fact]
	public void SelectionWrapsAndTakenCharacterIsNotPickedTwice()
	{
		// Eleven slots wrap both ways: right from 0 lands on 10, and left from 10 lands back on 0.
		Play.Select();
		Play.Press("right");
		Assert.Equal(10, CharSelectSmoothFollow.CurrentSelect);
		Play.Press("left");
		Assert.Equal(0, CharSelectSmoothFollow.CurrentSelect);
		// The second z on the same aircraft adds nothing, so the count stays at 1.
		Play.Press("z");
		Play.Press("z");
		Assert.Equal(1, SelectCaracter_mode.Num);
		Play.Press("left");
		Play.Press("z");
		Play.Press("left");
		Play.Press("z");
		// x takes back the last pick, so the third icon disappears and the count drops to 2.
		Play.Press("x");
		Assert.Equal(2, SelectCaracter_mode.Num);
		Assert.Null(Play.Shown("icon_3"));
		Play.Press("left");
		Play.Press("z");
		Assert.Equal(new[] { 1, 2, 4 }, SelectCharacter.PlayerNumber.Take(3));
		// Icons sit by pick slot, not aircraft number: the third slot is at x 440 and the second
		// at 240, 200 apart.
		Assert.Equal(440, Play.Shown("icon_4").Rect.x);
		Assert.Equal(240, Play.Shown("icon_2").Rect.x);
		Play.Press("x");
		Play.Press("right");
		Play.Press("z");
		Assert.Equal(new[] { 1, 2, 3 }, SelectCharacter.PlayerNumber.Take(3));
	}

	[Fact]
	public void RandomWingmenAreRealAircraftForEveryMatchSize()
	{
		// After three picks, each up adds two to the match size, so 2 to 5 presses give 5, 7, 9
		// and 11, and z fills the rest with distinct random aircraft.
		for (int ups = 2; ups <= 5; ups++)
		{
			Play.Select();
			PickFirstThree();
			for (int i = 0; i < ups; i++) Play.Press("up");
			Play.Press("z");
			int size = 2 * ups + 1;
			int[] squad = SelectCharacter.PlayerNumber.Take(size).ToArray();
			Assert.All(squad, n => Assert.InRange(n, 1, 11));
			Assert.Equal(size, squad.Distinct().Count());
			Assert.Equal(size, GameObject.FindGameObjectsWithTag("Player").Length);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ReadoutsPadToFourAndSixDigits()
	{
		Play.Stage(1, 2, 3);
		var damage = Play.Leader.GetComponent<CharacterDamage>();
		foreach (var (points, shown, color) in new[] { (7, "0007", Color.red), (99, "0099", Color.red), (100, "0100", Color.white), (1200, "1200", Color.white) })
		{
			damage.hitPoints = points;
			// TopSpeed is raised along with speed so the speed readout isn't eased down before it
			// is read.
			moveairplane.speed = moveairplane.TopSpeed = points;
			Play.Keys();
			// Below 100 the hit points show in red; from 100 up they show in white.
			Assert.Equal(shown, Play.At(1160, 734).Text);
			Assert.Equal(color, Play.At(1160, 734).Color);
			Assert.Equal(shown, Play.At(706, 734).Text);
		}
		foreach (var (score, shown) in new[] { (7, "000007"), (4321, "004321"), (123456, "123456") })
		{
			moveairplane.Total_Score = score;
			Play.Keys();
			Assert.Equal(shown, Play.At(1100, 190).Text);
		}
	}

	[Fact]
	public void ResultsAddHitRatioRankAndTimeBonus()
	{
		Play.Stage(1, 2, 3);
		moveairplane.Total_Score = 15000;
		Result_score.Totalhits = 30;
		// 30 / 40.0001 is just under 0.75, and the readout cuts it to 74% rather than rounding to
		// 75.
		Result_score.TotalShotNum = 40.0001f;
		TimeLeft.bossTimer = 37.8f;
		Result_score.visible_flg = 1;
		Play.Keys();
		Assert.Equal("0015000", Play.At(736, 300).Text);
		Assert.Equal("    74%", Play.At(752, 360).Text);
		Assert.Equal("   Colonel", Play.At(672, 420).Text);
		// 37.8 seconds left gives 3700: whole seconds times 100.
		Assert.Equal("003700", Play.At(736, 480).Text);
		Assert.Equal("036100", Play.At(736, 540).Text);
		moveairplane.Total_Score = 25000;
		Play.Keys();
		Assert.Equal("   General", Play.At(672, 420).Text);
		// The total keeps the value first worked out, but the rank is read again from the new
		// score.
		Assert.Equal("036100", Play.At(736, 540).Text);
		moveairplane.Total_Score = 3000;
		Play.Keys();
		Assert.Equal(" Lieutenant", Play.At(672, 420).Text);
	}

	[Fact]
	public void DamageDependsOnBulletTagAndHitSideOnSide()
	{
		Play.Stage(1, 2, 3, 4, 5);
		foreach (var (tag, craft, side, cost, reacts) in new[] {
			("EnemyBullet", 1, -1, 10, true), ("EnemyBulletL", 2, 1, 30, true), ("Untagged", 3, -1, 0, true), ("Enemy", 4, 1, 0, false) })
		{
			Transform aircraft = Play.Find($"Aircraft{craft}(Clone)").transform;
			// The hit flags are static, so they are cleared before each shot.
			MixingCrossfade.hitL = MixingCrossfade.hitR = 0;
			var shot = new GameObject("shot") { tag = tag };
			shot.AddComponent<SphereCollider>().radius = 1;
			// The shot sits two units to the aircraft's own left (-1) or right (+1). Each row hits
			// a different aircraft, so each starts from 500.
			shot.transform.position = aircraft.TransformPoint(side * 2, 0, 0);
			Play.Keys();
			Assert.Equal(500 - cost, aircraft.GetComponent<CharacterDamage>().hitPoints);
			Assert.Equal(reacts && side < 0 ? 1 : 0, MixingCrossfade.hitL);
			Assert.Equal(reacts && side > 0 ? 1 : 0, MixingCrossfade.hitR);
		}
	}

	[Fact]
	public void BossTimerShowsSecondsAndTenths()
	{
		Play.Stage(1, 2, 3);
		var timer = Play.Find<TimeLeft>("HUD");
		// Tenths are cut, not rounded: 12.37 shows 12.3 and 99.99 shows 99.9.
		Assert.Equal("12.3", timer.FormatTime(12.37f));
		Assert.Equal("0.0", timer.FormatTime(0.05f));
		Assert.Equal("99.9", timer.FormatTime(99.99f));
		TimeLeft.bossAwake = 1;
		TimeLeft.bossTimer = 50;
		Play.Keys();
		Assert.Equal(new Color(0.95f, 0, 0), Engine.Gui.Single(r => r.Text == "49.9").Color);
	}

	[Fact]
	public void MagicPointsRegenerateToTheCapAndDrainStopsAtZero()
	{
		Play.Stage(1, 2, 3);
		StatusMagicPoint.MagicPoints[4] = 50;
		Play.Wait(1);
		Assert.Equal(100, StatusMagicPoint.MagicPoints[2]);
		// Index 4 gains 3 points in a second while index 2 stays at the cap of 100.
		Assert.Equal(53, StatusMagicPoint.MagicPoints[4]);
		StatusMagicPoint.MagicPoints[1] = 3;
		StatusMagicPoint.MagicFlg[1] = true;
		Play.Wait(0.1);
		// Draining takes slot 1 from 3 to 1 in a tenth of a second. The flag then clears and the
		// points hold.
		Assert.Equal(1, StatusMagicPoint.MagicPoints[1]);
		Assert.Equal(53, StatusMagicPoint.MagicPoints[4]);
		Play.Wait(0.2);
		Assert.False(StatusMagicPoint.MagicFlg[1]);
		Assert.Equal(1, StatusMagicPoint.MagicPoints[1]);
		Assert.Equal(54, StatusMagicPoint.MagicPoints[4]);
	}

	[Fact]
	public void ContinueWaitsForYOrN()
	{
		Play.Stage(1, 2, 3);
		Continue.ContinueFlg = true;
		Time.timeScale = 0;
		// With time stopped, z leaves the prompt up, so only y or n moves on.
		Play.Press("z");
		Assert.Contains("Continue Y or N", Play.Texts);
		Play.Keys("n");
		Assert.True(Play.Heard("level 0 select loaded"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Continue.ContinueFlg);

		Play.Stage(1, 2, 3);
		Play.Find<GameFlowController>("GameFlow").currentStage = 0;
		Continue.ContinueFlg = true;
		Play.Keys("y");
		Assert.True(Play.Heard("level 0 select loaded"));
	}

	[Fact]
	public void SpeedAboveTopSpeedEasesBackDown()
	{
		Play.Stage(1, 2, 3);
		moveairplane.speed = 1600;
		Play.Wait(1);
		// One second later the speed is eased but not snapped: below 1600 and still above 1000.
		Assert.InRange(moveairplane.speed, 1001, 1599);
	}
}
