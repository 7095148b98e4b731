/*
 * Plays missions entered from the map and checks the pause, game over and completion screens, the
 * countdown, the enemy helicopter and the guided missile. Panel buttons are tapped at x 509 once
 * their panel is up, and a restart shows as a second "load GamePlay1" line, the first coming from
 * entering the mission. Raising GameController.health to 10000 keeps the mission going while the
 * timer or the helicopter is watched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : Play {

	[Fact]
	public void MissionPausesResumesRestartsAndQuits () {
		ToMission(1);
		Assert.True(Shows("texture health_Bar at 8,77.5 200x61"));
		Host.Click(944, 125);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shows("texture bgPause"));
		Assert.Equal(1, Printed("unity ad shown"));
		Host.Click(509, 284);
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shows("texture bgPause"));
		Host.Click(944, 125);
		Host.Click(509, 384);
		Host.Frame();
		Assert.Equal(2, Printed("load GamePlay1"));
		Host.Click(944, 125);
		Host.Click(509, 484);
		Host.Frame();
		Assert.Equal("mainmenu", Scene);
	}

	[Fact]
	public void GameOverAtNoHealthOffersRestartAndMenu () {
		ToMission(1);
		// Thirty idle seconds are enough for the player's health to run out, which stops time and
		// shows one interstitial.
		Host.Run(30);
		Assert.True(Shows("texture bgGameOver"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Printed("interstitial shown"));
		Host.Click(509, 334);
		Host.Frame();
		Assert.Equal(2, Printed("load GamePlay1"));
		Host.Run(30);
		Host.Click(509, 454);
		Host.Frame();
		Assert.Equal("mainmenu", Scene);
	}

	[Fact]
	public void CompletedMissionOffersNextAndUnlocksIt () {
		ToMission(1);
		KillBothEnemies();
		Assert.True(Shows("texture bgMissionComplete"));
		Host.Click(509, 294);
		Host.Frame();
		Assert.Equal("GamePlay2", Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectMission"));
		Assert.Equal(1, PlayerPrefs.GetInt("Mission2"));
	}

	[Fact]
	public void LastMissionPutsTheMenuInNextsPlace () {
		ToMission(8);
		KillBothEnemies();
		// On the last mission no next button is drawn and the menu button takes its place, so the
		// same tap at 509,294 goes to the main menu.
		Assert.False(Shows("button nextButton"));
		Assert.True(Shows("button menuButton at 410,260"));
		Host.Click(509, 294);
		Host.Frame();
		Assert.Equal("mainmenu", Scene);
		Assert.Equal(1, Printed("interstitial shown"));
	}

	[Fact]
	public void TimerCountsKillsTicksAndEndsTheGameAtZero () {
		ToMission(1);
		Assert.True(Shows("label 89 def"));
		Assert.True(Shows("label 0/2 EnemiesStatus"));
		Scenes.Fire();
		Host.Run(1);
		Assert.True(Shows("label 1/2 EnemiesStatus"));
		GameController.health = 10000;
		Find<Timer_csharp>().seconds = 12;
		// With the countdown set to 12, nine seconds leave 3 on the label; four more take it past
		// zero, which ends the game just as lost health would.
		Host.Run(9);
		Assert.True(Shows("label 3 def"));
		Assert.Equal(8, Printed("play tiktikSound"));
		Host.Run(4);
		Assert.True(Shows("texture bgGameOver"));
		Assert.Equal(1, Printed("interstitial shown"));
	}

	[Fact]
	public void TimerTicksOnlyWithEffectsOn () {
		ToMission(1);
		PlayerPrefs.SetInt("FX", 1);
		GameController.health = 10000;
		Find<Timer_csharp>().seconds = 5;
		Host.Run(6);
		// FX at 1 means effects are off, so the countdown ends the game without a single tick.
		Assert.Equal(0, Printed("play tiktikSound"));
		Assert.True(Shows("texture bgGameOver"));
	}

	[Fact]
	public void HelicopterToursItsPointsPausingAndFiringAtThePlayer () {
		ToMission(1);
		GameController.health = 10000;
		var movement = Find<HeliCopterMovement>();
		var helicopter = movement.transform;
		var player = GameObject.FindGameObjectWithTag("Player").transform.position;
		var points = new[] { movement.target1, movement.target2, movement.target3 };
		var visited = new HashSet<Transform>();
		int still = 0, longest = 0, bullets = 0;
		bool hitShown = false;
		// Runs 1500 frames, counting in still the frames in a row where the helicopter moved less
		// than 1e-5 and keeping the longest such pause, the waypoints it came within 1 unit of,
		// whether a hit effect appeared at the player and the most bullets alive at once.
		for (int frame = 0; frame < 60 * 25; frame++) {
			var was = helicopter.position;
			Host.Frame();
			still = Vector3.Distance(was, helicopter.position) < 1e-5f ? still + 1 : 0;
			longest = Math.Max(longest, still);
			// 280 frames into a pause it must face the player within about 26° (dot above 0.9).
			if (still == 280) Assert.True(Vector3.Dot(helicopter.forward, (player - helicopter.position).normalized) > 0.9f);
			visited.UnionWith(points.Where(p => Vector3.Distance(p.position, helicopter.position) < 1));
			hitShown |= Host.Objects().Any(g => g.name == "HitEffect(Clone)" && Vector3.Distance(g.transform.position, player) < 0.01f);
			bullets = Math.Max(bullets, Host.Objects().Count(g => g.name == "Bullet(Clone)"));
		}
		Assert.Equal(3, visited.Count);
		Assert.InRange(longest, 290, 305);
		// The upper bound is 2 × 25 / 1.5 + 2 ≈ 35.3, so at most 35 fire sounds in the run.
		Assert.InRange(Printed("play fireSound"), 20, 2 * 25 / 1.5f + 2);
		Assert.True(GameController.health < 10000);
		Assert.Equal(0, (10000 - GameController.health) % 20);
		Assert.True(hitShown);
		// Each bullet goes within 0.7 s, before the next volley.
		Assert.Equal(4, bullets);
		Assert.InRange(Host.Objects().Count(g => g.name == "MuzzleFlash(Clone)"), 0, 4);
	}

	[Fact]
	public void BlastsWearAnEnemyDownUntilItFallsAndBreaksUp () {
		ToMission(1);
		var enemy = GameObject.FindGameObjectWithTag("Enemy");
		var health = enemy.GetComponent<Health>();
		var bar = Find<PowerLookAtPlayer>();
		Scenes.Fire();
		Find<Explosive>().damage = 40;
		Host.Run(1);
		// 40 damage from one blast leaving 60 HP means the enemy began at 100, and the bar's x
		// scale of 0.6 is that 60/100 share.
		Assert.Equal(60, health.HP);
		Assert.Equal(0.6f, bar.transform.localScale.x, 3);
		Assert.Null(Named("Smoke"));
		Assert.Equal(2, EnemyCounter.enemies);
		Scenes.Fire();
		Host.Run(0.5f);
		Assert.NotNull(Named("Smoke"));
		Assert.Equal("", enemy.tag);
		Assert.Equal(1, EnemyCounter.enemies);
		Assert.False(enemy.GetComponent<HeliCopterMovement>().enabled);
		Assert.True(enemy.rigidbody.velocity.z > 0.5f);
		Assert.True(enemy.rigidbody.velocity.y < 0);
		int frames = 0, landed = 0;
		var last = enemy.transform.position;
		// Steps until the destroyed enemy converts to false or 600 frames pass, noting the first
		// frame below height 1; it must be removed 29 to 32 frames after that.
		for (; enemy && frames < 600; frames++) {
			last = enemy.transform.position;
			Host.Frame();
			if (landed == 0 && enemy.transform.position.y < 1) landed = frames;
		}
		Assert.InRange(frames - landed, 29, 32);
		// last holds the position from the frame before removal, so the explosions and, one frame
		// later, the pieces are counted around where the enemy was.
		Assert.Equal(2, Host.Objects().Count(g => g.name == "Explosion(Clone)" && Vector3.Distance(g.transform.position, last) < 1));
		Host.Frame();
		Assert.True(Host.Objects().Count(g => g.name == "BlastPiece(Clone)" && Vector3.Distance(g.transform.position, last) < 4) >= 8);
	}

	[Fact]
	public void MissileLaunchesWithASoundAndDetonatesNearItsTarget () {
		ToMission(1);
		var enemy = GameObject.FindGameObjectWithTag("Enemy");
		Scenes.Fire();
		var missile = Find<MissileGuidance>();
		Host.Frame();
		Assert.Equal(1, Printed("play launchSound"));
		Host.Run(0.5f);
		Assert.False(missile);
		Assert.True(enemy.GetComponent<Health>().HP <= 0);
	}

	[Fact]
	public void MissileFliesStraightUntilActivatedThenLocksOnByTag () {
		ToMission(1);
		Scenes.Fire();
		var missile = Find<MissileGuidance>();
		missile.target = null;
		missile.transform.rotation = Quaternion.LookRotation(Vector3.up);
		Host.Run(1.9f);
		Assert.False(missile.target);
		// A dot above 0.999 keeps it within about 2.6° of straight up for 1.9 s; by 2.1 s it has
		// taken the enemy as its target and turned.
		Assert.True(Vector3.Dot(missile.transform.forward, Vector3.up) > 0.999f);
		Host.Run(0.2f);
		Assert.Same(GameObject.FindGameObjectWithTag("Enemy"), missile.target);
		Assert.True(Vector3.Dot(missile.transform.forward, Vector3.up) < 0.99f);
		Assert.True(Shows("texture lockedTexture"));
		// No marker for a target behind the owner.
		missile.owner.rotation = Quaternion.LookRotation(-Vector3.forward);
		Host.Frame();
		Assert.False(Shows("texture lockedTexture"));
	}

	[Fact]
	public void MissileSpeedsUpToMaxSpeedAndBlowsUpOnImpact () {
		ToMission(1);
		Scenes.Fire();
		var missile = Find<MissileGuidance>();
		missile.target = null;
		missile.lockTarget = false;
		missile.transform.rotation = Quaternion.LookRotation(Vector3.up);
		// Clearing the target and the lock leaves the missile flying straight up, and the lifeTime
		// is raised to 10, above the 9.5 s this test runs.
		Find<Explosive>().lifeTime = 10;
		Host.Run(5);
		Assert.InRange(missile.speed, 5500, 5515);
		// Velocity is speed × 0.02, so a speed of 5500 gives about 110 units per second.
		Assert.Equal(missile.speed * 0.02f, missile.rigidbody.velocity.magnitude, 1);
		// Turned straight down, it must reach the ground and leave an explosion below height 2
		// within 4.5 s.
		missile.transform.rotation = Quaternion.LookRotation(-Vector3.up);
		Host.Run(4.5f);
		Assert.False(missile);
		Assert.Contains(Host.Objects(), g => g.name == "Explosion(Clone)" && g.transform.position.y < 2);
	}
}
