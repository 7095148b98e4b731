/*
 * Plays the weapons kit's menu and demo scenes through Play's helpers and checks what they draw,
 * print and spawn. Each check on a drawing is a prefix match, so a string that stops early also
 * accepts whatever follows it, such as an alpha value.
 */
using UnityEngine;
using Xunit;

public class KitTests : Play {

	[Fact]
	public void KitMenuFadesInSwapsOnHoverAndOpensItsChoices () {
		Start("Menu");
		Assert.True(Shows("guitexture ProWeapons at 302,157.6 420x68.8"));
		Assert.True(Shows("guitexture demoUnfocus at 292,432.8 132.8x132.8 alpha 0.01"));
		Host.Run(5);
		Assert.True(Shows("guitexture downloadUnfocus at 599.2,432.8 132.8x132.8 alpha 0.5"));
		// 666,499 is the centre of the 132.8-wide download square drawn at 599.2,432.8 (599.2 +
		// 66.4 = 665.6; 432.8 + 66.4 = 499.2), and 358,499 below does the same for the demo square
		// drawn at 292.
		Host.Click(666, 499);
		Assert.True(Shows("guitexture downloadFocus"));
		Assert.False(Shows("guitexture downloadUnfocus"));
		Assert.Equal(1, Printed("open https://store.example/publisher/weapons"));
		Host.Click(358, 499);
		Host.Frame();
		Assert.Equal("Demo", Scene);
	}

	[Fact]
	public void DemoNamesTheWeaponAndEscapeReturnsToTheMenu () {
		Start("Demo");
		Host.Frame();
		Assert.True(Shows("guitext Minigun size 24"));
		Assert.True(Shows("guitext " + Strings.weaponDesc[0] + " size 15"));
		Assert.True(Shows("guitext " + Strings.animNote + " size 12"));
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void HoverTargetsHoldAboveTheGroundWithDragOnlyBelowParachuteHeight () {
		Start("Demo");
		Host.Run(10);
		foreach (var target in GameObject.FindGameObjectsWithTag("Target")) {
			Assert.InRange(target.transform.position.y, 3, 7);
			Assert.True(target.rigidbody.velocity.magnitude < 0.5f);
			Assert.Equal(2, target.rigidbody.drag);
		}
		// Under gravity alone the 0.1 s run drops this copy only about 0.05 m (9.81 × 0.1² / 2),
		// so it is still near height 80 when its drag is read as 0.
		var high = (GameObject)Object.Instantiate(Find<Spawner>().prefab, new Vector3(0, 80, 0), Quaternion.identity);
		Host.Run(0.1f);
		Assert.Equal(0, high.rigidbody.drag);
		Host.Run(3);
		Assert.Equal(2, high.rigidbody.drag);
	}

	[Fact]
	public void SpawnerKeepsUpToMaxAmountAroundItAsItsChildren () {
		Start("Demo");
		var spawner = Find<Spawner>();
		Host.Run(10);
		var targets = GameObject.FindGameObjectsWithTag("Target");
		Assert.Equal(3, targets.Length);
		foreach (var target in targets) {
			Assert.Same(spawner.transform, target.transform.parent);
			Assert.InRange(target.transform.position.x, -8, 8);
		}
		Object.Destroy(targets[0]);
		Host.Run(3);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Target").Length);
	}

	[Fact]
	public void BulletLeavesADecalOnWhatItHitThenGoes () {
		Start("Demo");
		Host.Run(3);
		Scenes.Fire();
		Host.Frame();
		var decal = Named("BulletHole(Clone)").transform;
		Assert.Equal("Target", decal.parent.tag);
		// Precision 1 rounds both sides to one decimal, so the hole must sit about 0.6 in front of
		// the hit target's centre along z.
		Assert.Equal(decal.parent.position.z - 0.6f, decal.position.z, 1);
		Host.Run(2.1f);
		Assert.Null(Named("Bullet(Clone)"));
		Assert.NotNull(Named("BulletHole(Clone)"));
	}
}
