using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job of the game, played through the example's levels.</summary>
public class JobTests
{
	[Fact]
	public void S1_BrowseCharacters()
	{
		// The cursor starts on unit 1, and one press of left moves it to unit 2. That unit's
		// summary replaces unit 1's, and its portrait starts faded in below half alpha.
		Play.Select();
		Play.Press("left");
		Assert.Contains(" 2 Unit 02", Play.Texts);
		Assert.NotNull(Play.Shown("summary_2"));
		Assert.Null(Play.Shown("summary_1"));
		var portrait = Play.Find<GUITexture>("Bustup");
		Assert.Equal("bustup_2", portrait.texture.name);
		Assert.True(portrait.color.a < 0.5f);
		Play.Press("right");
		// Two right presses from unit 2 are expected to land on unit 11, which also becomes
		// CopyValue.CurrentPlayer.
		Play.Press("right");
		Assert.Contains(" 11 Unit 11", Play.Texts);
		Assert.Equal(11, CopyValue.CurrentPlayer);
		// After 3 s the portrait's fade has settled at alpha 0.5, and the main camera has moved to
		// an x between 100 and 106 for the new unit.
		Play.Wait(3);
		Assert.Equal(0.5f, portrait.color.a, 2);
		Assert.InRange(Play.Find("Main Camera").transform.position.x, 100, 106);
	}

	[Fact]
	public void S2_PickSquadAndMatchSize()
	{
		Play.Select();
		// Each z picks the unit under the cursor and left moves on, so units 1, 2 and 3 are picked
		// in that order, matching PlayerNumber below.
		Play.Press("z");
		Play.Press("left");
		Play.Press("z");
		Play.Press("left");
		Play.Press("z");
		// The slot icons are 200 apart: 40, 240 and 440 for slots one to three.
		Assert.Equal(new float[] { 40, 240, 440 }, new[] { "icon_1", "icon_2", "icon_3" }.Select(t => Play.Shown(t).Rect.x));
		Assert.Contains("SELECT CHARACTER", Play.Texts);
		Assert.NotNull(Play.Shown("key_config"));
		// Two presses of up raise the match size to 5, which the scene then fills with five
		// Player-tagged aircraft.
		Play.Press("up");
		Play.Press("up");
		Assert.NotNull(Play.Shown("units_5"));
		Play.Keys("z");
		Assert.True(Play.Heard("level 1 strike_w_STAGE01 loaded"));
		Assert.Equal(new[] { 1, 2, 3 }, SelectCharacter.PlayerNumber.Take(3));
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("Player").Length);
	}

	[Fact]
	public void S3_IntroTextTyped()
	{
		Play.Select();
		// After 1 s the typewriter has shown 15 to 25 characters, and they are the start of its
		// full word.
		Play.Wait(1);
		string typed = Play.At(50, 50).Text;
		Assert.InRange(typed.Length, 15, 25);
		Assert.StartsWith(typed, Play.Find<TypeWriter_effect>("Intro").word);
		// Added text is expected to show straight after what was already typed, within 0.5 s.
		Play.Find<TypeWriter_effect>("Intro").AddText("Hello");
		Play.Wait(0.5);
		Assert.Equal(typed + "Hello", Play.At(50, 50).Text);
	}

	[Fact]
	public void S4_MovieRestartsWhenItStops()
	{
		Play.Select();
		// The intro movie plays once on entry and a second time after 8.1 s, once it has stopped.
		Assert.Single(Engine.Events, "movie intro_movie plays");
		Play.Wait(8.1);
		Assert.Equal(2, Engine.Events.Count(e => e == "movie intro_movie plays"));
	}

	[Fact]
	public void S5_FrameRateReadout()
	{
		Play.Select();
		Play.Wait(0.6);
		Assert.Equal("50.00", Play.Find<GUIText>("FPS").text);
		// An fps script on an object without a GUIText turns itself off after one frame.
		var bare = new GameObject("bare").AddComponent<fps>();
		Play.Keys();
		Assert.False(bare.enabled);
	}

	[Fact]
	public void S6_EscapeQuits()
	{
		Play.Select();
		Play.Keys("escape");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void G1_SquadSpawnAndControlSwitch()
	{
		// Leader 1 with units 2 and 4; the clones take the names Aircraft1(Clone),
		// Aircraft2(Clone) and Aircraft4(Clone). The leader spawns at SpawnPoint1, and the finish
		// camera follows that point.
		Play.Stage(1, 2, 4);
		GameObject first = Play.Find("Aircraft1(Clone)"), second = Play.Find("Aircraft2(Clone)"), third = Play.Find("Aircraft4(Clone)");
		Play.Near(Play.Find("SpawnPoint1").transform.position, first.transform.position, 1);
		Assert.Same(first, Play.Leader);
		Assert.Same(first.transform.Find("mover/Nametag_pos"), Name_tag_script.target0);
		Assert.Same(second.transform.Find("mover/Nametag_pos1"), Name_tag_script.target1);
		Assert.Same(Play.Find("SpawnPoint1").transform, Play.Find<SmoothFollow_FinishCam>("FinishCam_root").currentTarget);
		// After 6 s the wingmen have flown to their slots: unit 2 at SpawnPoint3 and unit 4 at
		// SpawnPoint2.
		Play.Wait(6);
		Play.Near(Play.Find("SpawnPoint3").transform.position, second.transform.position, 1);
		Play.Near(Play.Find("SpawnPoint2").transform.position, third.transform.position, 1);
		// Changer hands control down the squad, 1 to 2 to 4 and back to 1. The old leader takes
		// the slot the new one left, so unit 1 now follows SpawnPoint3.
		Play.Press("Changer");
		Assert.Same(second, Play.Leader);
		Assert.Equal(2, SelectCharacter.StartPlayer);
		Assert.Same(Play.Find("SpawnPoint3").transform, first.GetComponent<moveairplane_NpcControlA>().Npc_pos);
		Play.Press("Changer");
		Assert.Same(third, Play.Leader);
		Assert.Same(Play.Find("SpawnPoint3").transform, Play.Find<SmoothFollow_FinishCam>("FinishCam_root").currentTarget);
		Play.Press("Changer");
		Assert.Same(first, Play.Leader);
	}

	[Fact]
	public void G2_FlightAndInstruments()
	{
		Play.Stage(1, 2, 3);
		Play.Wait(2);
		// After 2 s of flight, speed is between 600 and 700 and is shown with a leading zero, for
		// example 650 as "0650".
		Assert.InRange(moveairplane.speed, 600, 700);
		Assert.Contains("0" + Mathf.Round(moveairplane.speed), Play.Texts);
		Assert.Contains("mode 0", Play.Texts);
		Renderer contrail = Play.Leader.transform.Find("trail_R").renderer;
		Assert.False(contrail.enabled);
		float strip = Play.Shown("heading_strip").Rect.x;
		// Twenty-five frames of right turn the heading to 30 and move the heading strip 15 pixels,
		// half a pixel per unit of heading.
		for (int i = 0; i < 25; i++) Play.Keys("right");
		Assert.Equal(30, moveairplane.airplaneangley, 0);
		Assert.Equal(strip + 15, Play.Shown("heading_strip").Rect.x);
		Play.Wait(2);
		Assert.True(contrail.enabled);
		// One frame with no key and the pointer at (1230, 20) flips the debug label from "show
		// debug" to "hide debug" on the next frame.
		Engine.Step(null, new Vector2(1230, 20));
		Assert.Contains("show debug", Play.Texts);
		Play.Keys();
		Assert.Contains("hide debug", Play.Texts);
		// Fifteen frames of up give a pitch of 17 to 18. The pitch ladder sits at 475 minus that
		// pitch, so 17.5 puts it at 457.5.
		for (int i = 0; i < 15; i++) Play.Keys("up");
		Assert.InRange(moveairplane.rotationx, 17, 18);
		Assert.Equal(475 - moveairplane.rotationx, Play.Shown("pitch_ladder").Rect.y);
		// Holding that climb for 3 s ends in a crash, gameover 2.
		Play.Wait(3);
		Assert.Equal(2, moveairplane.gameover);
		Assert.Contains(Play.Texts, t => t.StartsWith("Crash."));
		Assert.Contains("game over 2", Play.Texts);
		// A plain sphere collider placed on each of the three sensors makes every sensor readout
		// show 1 on the next frame.
		foreach (string sensor in new[] { "sensorrear", "sensorfront", "sensorfrontup" })
			new GameObject("probe").AddComponent<SphereCollider>().transform.position = Play.Leader.transform.Find(sensor).position;
		Play.Keys();
		Assert.Contains("sensor rear   1", Play.Texts);
		Assert.Contains("sensor front   1", Play.Texts);
		Assert.Contains("sensor front up 1", Play.Texts);
		// Return restarts from the spawn point with gameover back at 0; a second crash followed by
		// f2 reloads the stage instead.
		Play.Press("return");
		Assert.Equal(0, moveairplane.gameover);
		Play.Near(Play.Find("SpawnPoint1").transform.position, Play.Leader.transform.position, 1);
		for (int i = 0; i < 15; i++) Play.Keys("up");
		Play.Wait(3);
		Play.Keys("f2");
		Assert.True(Play.Heard("level 1 strike_w_STAGE01 loaded"));
		Play.Wait(0.5);
		Assert.Equal(0, moveairplane.gameover);
		Assert.Contains("sensor front   0", Play.Texts);
	}

	[Fact]
	public void G3_Guns()
	{
		Play.Stage(1, 2, 3);
		// By 7.8 s Enemy1 is in the gun line, so one Fire5 frame fires four bullets. One of them
		// hits for 20, taking the enemy from 100 to 80.
		Play.Wait(7.8);
		var target = Play.Find<EnemyDamage>("Enemy1");
		Play.Keys("Fire5");
		Assert.Equal(80, target.hitPoints);
		Assert.Equal(1, Result_score.Totalhits);
		Assert.Equal(4, Result_score.TotalShotNum, 2);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("PlayerWeapon").Length);
		Assert.True(Play.Leader.transform.Find("muzzleflash").GetComponent<Renderer>().enabled);
		Assert.NotNull(Play.Find("BulletImpact(Clone)"));
		Assert.NotNull(Play.Find("HitFire(Clone)"));
		// The next Fire5 frame does no damage and the one after it hits again, so the guns fire
		// only every other frame.
		Play.Keys("Fire5");
		Assert.Equal(80, target.hitPoints);
		Play.Keys("Fire5");
		Assert.Equal(60, target.hitPoints);
		// With dontShot set, the plain frame and the Fire5 frame after it still add 6 shots (4 to
		// 10) and take 20 more hit points.
		MixingCrossfade.dontShot = true;
		Play.Keys();
		Play.Keys("Fire5");
		Assert.Equal(10, Result_score.TotalShotNum, 2);
		Assert.Equal(40, target.hitPoints);
		// Setting Shotflag to 1 fires on a frame with no key pressed, taking another 20.
		Play.Leader.GetComponent<SW_Weapon_Script2>().Shotflag = 1;
		Play.Keys();
		Assert.Equal(20, target.hitPoints);
	}

	[Fact]
	public void G4_BulletAndMagicHitOnEnemy()
	{
		Play.Stage(1, 2, 3);
		Play.Wait(7.8);
		var target = Play.Find<EnemyDamage>("Enemy1");
		Play.Keys("Fire5");
		Play.Wait(2.5);
		// The gun hit (20) and, within 2.5 s, one bullet hit (10) leave 70 hit points and 2 hits.
		// The bullet that struck then fades its target to alpha 0 within 2 s.
		Assert.Equal(70, target.hitPoints);
		Assert.Equal(2, Result_score.Totalhits);
		var bullet = GameObject.FindGameObjectsWithTag("PlayerWeapon").Select(b => b.GetComponent<bullet_collision>()).Single(b => b.target);
		Play.Wait(2);
		Assert.Equal(0, bullet.target.renderer.material.color.a);
		// A bullet that enters from inside the enemy: the ray misses it, the hit still counts.
		int hits = Result_score.Totalhits;
		Object.Instantiate(Play.Leader.GetComponent<SW_Weapon_Script2>().mcgunBullet, target.transform.position, Quaternion.identity);
		Play.Keys();
		Assert.Equal(60, target.hitPoints);
		Assert.Equal(hits + 1, Result_score.Totalhits);

		// With unit 5 leading, a Fire6 magic attack destroys Enemy1 within 4 s for 100 points and
		// one hit.
		Play.Stage(5, 2, 3);
		Play.Wait(7.8);
		Play.Keys("Fire6");
		Play.Wait(4);
		Assert.Null(Play.Find("Enemy1"));
		Assert.Equal(100, moveairplane.Total_Score);
		Assert.Equal(1, Result_score.Totalhits);
		// Putting the leader's effectCollision on Enemy2 destroys it within two frames and adds
		// another 100.
		Play.Leader.transform.Find("effectCollision").position = Play.Find("Enemy2").transform.position;
		Play.Keys();
		Play.Keys();
		Assert.Null(Play.Find("Enemy2"));
		Assert.Equal(200, moveairplane.Total_Score);
	}

	[Fact]
	public void G5_EnemyDamage()
	{
		Play.Stage(1, 2, 3);
		GameObject enemy = Play.Find("Enemy2");
		// An int damage of 5 takes Enemy2 from 20 to 15; two float hits of 15 destroy it for 100
		// points without clearing the stage.
		enemy.SendMessage("ApplyDamage", 5);
		Assert.Equal(15, enemy.GetComponent<EnemyDamage>().hitPoints);
		enemy.SendMessage("ApplyDamage", 15f);
		enemy.SendMessage("ApplyDamage", 15f);
		Play.Keys();
		Assert.False(enemy);
		Assert.Equal(100, moveairplane.Total_Score);
		Assert.Equal(0, moveairplane.stageclear);
		var flow = Play.Find<GameFlowController>("GameFlow");
		flow.StartCoroutine(flow.BossAwake());
		Play.Wait(3.6);
		// Destroying the boss adds 10000 (100 to 10100), sets stageclear to 2 and starts the clear
		// music.
		Play.Find("NeuroiBoss").SendMessage("ApplyDamage", 100f);
		Play.Keys();
		Play.Keys();
		Assert.Equal(2, moveairplane.stageclear);
		Assert.Equal(10100, moveairplane.Total_Score);
		Assert.True(Play.Heard("BGM plays clear_bgm"));
	}

	[Fact]
	public void G6_PlayerDamage()
	{
		Play.Stage(1, 2, 3);
		var damage = Play.Leader.GetComponent<CharacterDamage>();
		var spark = new GameObject("spark") { tag = "Finish" };
		damage.deademit2 = spark;
		// By 3.9 s one enemy hit has taken 10 hit points (500 to 490). It has set one side's hit
		// flag, blocked shooting, played the matching hit animation and camera shake, and raised
		// the shield.
		Play.Wait(3.9);
		Assert.Equal(490, damage.hitPoints);
		Assert.Equal(1, MixingCrossfade.hitL + MixingCrossfade.hitR);
		Assert.True(MixingCrossfade.dontShot);
		Assert.True(Play.Leader.animation.IsPlaying(MixingCrossfade.hitL == 1 ? "hit_left" : "hit_right"));
		Assert.True(Play.Find("mainCamera").animation.IsPlaying("Cam_jiggle Animation"));
		Assert.True(damage.shield.active);
		Assert.Contains("0490", Play.Texts);
		// The spark stays alive, and a second Finish-tagged object now exists next to it.
		Play.Wait(0.3);
		Assert.True(spark);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Finish").Length);
		// At 5 hit points there is no further damage for 1.2 s, then a hit of 30 brings the total
		// to -25. That turns on smoke and blood, and draws the padded readout "000-25" in red.
		damage.hitPoints = 5;
		Play.Wait(1.2);
		Assert.Equal(5, damage.hitPoints);
		Play.Wait(1);
		Assert.Equal(-25, damage.hitPoints);
		Assert.True(damage.SmokeEmit.enabled);
		Assert.True(Play.Find("effectCube_blood").renderer.enabled);
		Assert.Equal(Color.red, Play.At(1160, 734).Color);
		Assert.Equal("000-25", Play.At(1160, 734).Text);
		Play.Wait(2.1);
		// An EnemyBullet collider on the downed leader ends the game with gameover 1, leaves a
		// wreck at the leader's position, and starts fading to black.
		new GameObject("shot") { tag = "EnemyBullet" }.AddComponent<SphereCollider>().transform.position = Play.Leader.transform.position;
		Play.Keys();
		Assert.Equal(1, moveairplane.gameover);
		Play.Near(Play.Leader.transform.position, Play.Find("Wreck(Clone)").transform.position, 0.01f);
		Play.Wait(4);
		Assert.True(Play.Shown("black").Color.a > 0.25f);

		Play.Stage(1, 2, 3);
		// Without its blood effect the script still runs; a fresh CharacterDamage starts at 500,
		// and the ripple renderer is switched off.
		Object.Destroy(Play.Find("effectCube_blood"));
		Play.Find("effectCube_ripple").renderer.enabled = true;
		Play.Keys();
		Assert.Equal(500, new GameObject("craft").AddComponent<CharacterDamage>().hitPoints);
		Assert.False(Play.Find("effectCube_ripple").renderer.enabled);
	}

	[Fact]
	public void G7_StageTimeline()
	{
		Play.Stage(1, 2, 3);
		// The stage opens with alert_3, the stage music and the engine sound; the three first
		// enemies are then destroyed so the timeline runs on.
		Assert.NotNull(Play.Shown("alert_3"));
		Assert.True(Play.Heard("BGM plays stage_bgm"));
		Assert.True(Play.Heard("SE plays engine"));
		foreach (string name in new[] { "Enemy1", "Enemy2", "Enemy3" }) Play.Find(name).SendMessage("ApplyDamage", 100f);
		// Cumulative times for each check: message_2 and its window at 40.5 s with the first
		// sub-enemy off, the window gone at 45.5 s, message_1 at 60.5 s, message_4 at 100.5 s, and
		// at 123 s the skybox blended, the boss root at height 40 and the boss intro music.
		Play.Wait(40.5);
		Assert.NotNull(Play.Shown("message_2"));
		Assert.NotNull(Play.Shown("message_window_0"));
		Assert.False(Play.Find<GameFlowController>("GameFlow").EnemySub[0].active);
		Play.Wait(5);
		Assert.Null(Play.Shown("message_window_0"));
		Play.Wait(15);
		Assert.NotNull(Play.Shown("message_1"));
		Play.Wait(40);
		Assert.NotNull(Play.Shown("message_4"));
		Play.Wait(22.5);
		Assert.True(Play.Find<GameFlowController>("GameFlow").Skybox_stage1Mat.GetFloat("_Blend") >= 1);
		Assert.Equal(40, Play.Find("NeuroiRoot").transform.position.y, 2);
		Assert.True(Play.Heard("BGM plays boss_intro"));
		// At 126.5 s the boss is active with its music. The boss timer is drawn in a colour with
		// no green, using one decimal and a dot, for example 59.5 as "59.5".
		Play.Wait(3.5);
		Assert.True(Play.Find("NeuroiBoss").active);
		Assert.True(Play.Heard("BGM plays boss_bgm"));
		Assert.Equal(1, TimeLeft.bossAwake);
		Assert.Contains(Engine.Gui, r => r.Text == TimeLeft.bossTimer.ToString("0.0").Replace(",", ".") && r.Color.g == 0);
	}

	[Fact]
	public void G8_ClearAndResults()
	{
		Play.Stage(1, 2, 3);
		var flow = Play.Find<GameFlowController>("GameFlow");
		flow.StartCoroutine(flow.BossAwake());
		Play.Wait(3.6);
		Play.Find("NeuroiBoss").SendMessage("ApplyDamage", 100f);
		Play.Keys();
		Play.Keys();
		Assert.True(Play.Heard("BGM plays clear_bgm"));
		// 2.1 s after the clear, alert_0 shows and the finish camera, now main, circles, so its
		// local position has changed 4 s later.
		Play.Wait(2.1);
		Assert.NotNull(Play.Shown("alert_0"));
		Assert.Equal("FinishCam", Camera.main.name);
		Vector3 circling = Camera.main.transform.localPosition;
		Play.Wait(4);
		Assert.NotEqual(circling, Camera.main.transform.localPosition);
		Assert.Contains("TOTAL SCORE", Play.Texts);
		Assert.Contains("   Colonel", Play.Texts);
		// The total score drawn at (736, 540) in the results reappears at (1100, 190) 12 s later,
		// under a white fade; 10 s after that the select level is loaded.
		string total = Play.At(736, 540).Text;
		Play.Wait(12);
		Assert.Equal(total, Play.At(1100, 190).Text);
		Assert.True(Play.Shown("white").Color.a > 0);
		Play.Wait(10);
		Assert.True(Play.Heard("level 0 select loaded"));
	}

	[Fact]
	public void G9_GameOverAndContinue()
	{
		Play.Stage(1, 2, 3);
		// A boss timer of 0.5 runs out between the 0.4 s and 1.0 s marks: gameover 1, with exactly
		// one alert in that window.
		TimeLeft.bossAwake = 1;
		TimeLeft.bossTimer = 0.5f;
		Play.Wait(0.4);
		Engine.Events.Clear();
		Play.Wait(0.6);
		Assert.Equal(1, moveairplane.gameover);
		Assert.Single(Engine.Events, "GameFlow plays alert");
		// Five seconds later the screen has faded past 0.3 black, time is stopped and the continue
		// prompt shows; y reloads the stage and restores time scale 1.
		Play.Wait(5);
		Assert.True(Play.Shown("black").Color.a > 0.3f);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Continue Y or N", Play.Texts);
		Play.Press("y");
		Assert.True(Play.Heard("level 1 strike_w_STAGE01 loaded"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, moveairplane.gameover);
	}

	[Fact]
	public void G10_MagicGaugeAndSpecials()
	{
		for (int leader = 1; leader <= 5; leader++)
		{
			// Every unit leads once; unit 2 leads with unit 1 as its wingman so that no unit
			// appears twice in the squad.
			Play.Stage(leader, leader == 2 ? 1 : 2, 3);
			Play.Keys("Fire6");
			Play.Wait(1);
			// One second after Fire6, the leader's magic points are between 80 and 90 and shown as
			// "MP/" plus that number. The magic light is on and the outline is white: on gun2 for
			// unit 2, on the body for the others.
			Assert.InRange(StatusMagicPoint.MagicPoints[leader], 80, 90);
			Assert.Contains("MP/" + StatusMagicPoint.MagicPoints[leader], Play.Texts);
			Assert.Contains("0/100", Play.Texts);
			Assert.True(Play.Leader.transform.Find("mahoulight").GetComponent<Light>().enabled);
			Transform craft = Play.Leader.transform;
			Color outline = craft.Find(leader == 2 ? "gun2" : "body").renderer.material.GetColor("_OutlineColor");
			Assert.Equal(Color.white, outline);
			// Each special has its own mark: unit 1 heals to 515–520, unit 3 raises top speed to
			// 1600, and unit 5 sets the effect collider's radius to 0.5 and turns on a hand trail.
			if (leader == 1) Assert.InRange(Play.Leader.GetComponent<CharacterDamage>().hitPoints, 515, 520);
			if (leader == 3) Assert.Equal(1600, moveairplane.TopSpeed);
			if (leader == 5) Assert.Equal(0.5f, ((CapsuleCollider)craft.Find("effectCollision").collider).radius);
			if (leader == 5) Assert.True(craft.Find("hand1").GetComponent<TrailRenderer>().enabled);
		}
		// The loop leaves unit 5 leading; 8 s later its shield glow has faded to between 0.45 and
		// 0.5.
		Play.Wait(8);
		Assert.InRange(Play.Leader.transform.Find("shieldglow").GetComponent<fade_color>().fade, 0.45f, 0.5f);
	}

	[Fact]
	public void G11_NameTagsFollowTargets()
	{
		Play.Stage(1, 2, 3);
		var tag = Play.Find<GUITexture>("Nametag");
		// The name tag sits at its target's viewport point, and hides when the target is behind
		// the camera or when tagFlag is 0.
		Play.Near(Camera.main.WorldToViewportPoint(Name_tag_script.target0.position), tag.transform.position, 0.01f);
		Assert.NotNull(Play.Shown("Nametag"));
		Transform view = Camera.main.transform;
		Name_tag_script.target0 = new GameObject("behind").transform;
		Name_tag_script.target0.position = view.position - view.forward * 50;
		Play.Keys();
		Assert.Null(Play.Shown("Nametag"));
		Name_tag_script.tagFlag = 0;
		Play.Keys();
		Assert.Null(Play.Shown("Nametag"));
	}

	[Fact]
	public void G12_Radar()
	{
		Play.Stage(1, 2, 3);
		// Three enemy blips and three ally blips show at the start, one enemy blip drawn at (80,
		// about 30).
		Assert.Equal(3, Play.Count("enemy_blip"));
		Assert.Equal(3, Play.Count("ally_blip"));
		Assert.Contains(Engine.Gui, r => r.Texture == "enemy_blip" && r.Rect.x == 80 && Mathf.Round(r.Rect.y) == 30);
		// Moving Enemy3 to z 900 and turning off player display leaves two enemy blips and no ally
		// blips; a map scale of 0.15 leaves one.
		Play.Find("Enemy3").transform.position = new Vector3(0, 40, 900);
		Play.Find<rader>("HUD").playerDisp = 0;
		Play.Keys();
		Assert.Equal(2, Play.Count("enemy_blip"));
		Assert.Equal(0, Play.Count("ally_blip"));
		Play.Find<rader>("HUD").mapScale = 0.15f;
		Play.Keys();
		Assert.Equal(1, Play.Count("enemy_blip"));
	}

	[Fact]
	public void G13_Cameras()
	{
		Play.Stage(1, 2, 3);
		Play.Wait(5.5);
		Transform leader = Play.Leader.transform, root = Play.Find("FinishCam_root").transform;
		// After 5.5 s the finish camera root is 10 behind the leader on z, compared at the
		// leader's height. The main camera is within 12 of the root's local point (0, 3, -3).
		Play.Near(leader.position - new Vector3(0, 0, 10), new Vector3(root.position.x, leader.position.y, root.position.z), 0.5f);
		Play.Near(root.TransformPoint(0, 3, -3), Play.Find("mainCamera").transform.position, 12);
		Transform enemyCam = Play.Find("EnemyCam").transform, boss = Play.Find<GameFlowController>("GameFlow").EnemyBoss[0].transform;
		Play.Near((boss.position - enemyCam.position).normalized, enemyCam.forward, 0.01f);
		Transform watcher = Play.Find("FlockWatcher").transform;
		Vector3 flock = Vector3.zero;
		// The flock's centre is the mean of its gulls' positions; dividing each by 5 assumes the
		// flock holds five.
		foreach (Transform gull in Play.Find("Flock").transform) flock += gull.position / 5;
		Play.Near((flock - watcher.position).normalized, watcher.forward, 0.01f);
		Transform circle = Play.Find("Mahoujin").transform;
		Play.Near((CharacterDamage.hit_Pos - circle.position).normalized, circle.forward, 0.01f);
	}

	[Fact]
	public void G14_EffectLifetimes()
	{
		Play.Stage(1, 2, 3);
		while (!Play.Find("Explosion(Clone)")) Play.Keys();
		GameObject explosion = Play.Find("Explosion(Clone)"), blast = Play.Find("BlastHole(Clone)");
		ParticleEmitter fire = explosion.transform.Find("Fire").particleEmitter;
		Play.Wait(3.4);
		Assert.True(fire.emit);
		Play.Wait(0.2);
		Assert.False(fire.emit);
		Assert.InRange(blast.GetComponent<Neuroi_Explo_erase>().FadeMaterial.GetColor("_Color").a, 0.95f, 0.999f);
		// The blast hole is gone by 6.1 s and the explosion by 6.6 s; by then no EnemyBullet is
		// left, but 25 EnemyBulletL are.
		Play.Wait(2.5);
		Assert.False(blast);
		Assert.True(explosion);
		Play.Wait(0.5);
		Assert.False(explosion);
		Assert.Empty(GameObject.FindGameObjectsWithTag("EnemyBullet"));
		Assert.Equal(25, GameObject.FindGameObjectsWithTag("EnemyBulletL").Length);

		Play.Keys("Fire5");
		// The impact is destroyed within 0.6 s while its Smoke child lives on until 2.6 s. Seagull
		// heat set to 1 drops to 0 or below within 0.3 s.
		GameObject impact = Play.Find("BulletImpact(Clone)"), smoke = impact.transform.Find("Smoke").gameObject;
		Play.Wait(0.6);
		Assert.False(impact);
		Assert.True(smoke);
		Play.Wait(2);
		Assert.False(smoke);
		SeagullSoundHeat.heat = 1;
		Play.Wait(0.3);
		Assert.True(SeagullSoundHeat.heat <= 0);
	}
}
