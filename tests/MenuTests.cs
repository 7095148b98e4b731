/*
 * Drives the two main menus, the level map and the lasting sound object, and reads the results
 * back through drawn strings, printed lines, the loaded scene and PlayerPrefs. The prefs store 1
 * for off: the tap that prints the music stop leaves Music at 1, and FX at 1 silences the click
 * sound.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void MainMenuSlidesInAndItsButtonsWork () {
		Start("mainmenu");
		Host.Run(0.2f);
		Assert.True(Shows("texture logo at 40,70 430x177"));
		// The trailing comma makes this prefix match the button at x 714 with any y, so at 0.2 s
		// it has not reached that spot; two seconds later it is at 714,335.
		Assert.False(Shows("button playStyle at 714,"));
		Assert.True(Shows("button moreStyle at 1136,455"));
		Host.Run(2);
		Assert.True(Shows("button playStyle at 714,335"));
		Assert.True(Shows("button soundOnStyle at 916,655"));
		Host.Click(900, 500);
		// Printed counts lines by prefix, so whatever follows the store path on the printed line
		// is not checked.
		Assert.Equal(1, Printed("open https://play.google.com/store/apps/developer"));
		Host.Click(900, 600);
		Assert.Equal(1, Printed("open https://play.google.com/store/apps/details"));
		// Each toggle flips once per tap, though it draws two buttons in one place.
		Host.Click(870, 700);
		Assert.Equal(1, Printed("stop menuMusic"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Host.Click(870, 700);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Host.Click(960, 700);
		Assert.Equal(1, PlayerPrefs.GetInt("FX"));
		Host.Click(960, 700);
		Assert.Equal(0, PlayerPrefs.GetInt("FX"));
		Host.Click(800, 380);
		Host.Frame();
		Assert.Equal(1, Printed("activity indicator"));
		Assert.Equal("Mission", Scene);
	}

	[Fact]
	public void MainMenuKeepsProgressAndSoundOnLaterLoads () {
		Start("mainmenu");
		PlayerPrefs.SetInt("Mission3", 1);
		PlayerPrefs.SetInt("FX", 1);
		// Loading the menu a second time must keep the values set between the two loads.
		Start("mainmenu");
		Assert.Equal(1, PlayerPrefs.GetInt("Mission3"));
		Assert.Equal(1, PlayerPrefs.GetInt("FX"));
	}

	[Fact]
	public void ClassicMenuRevealsItsPiecesAndTheirPressesWork () {
		Start("Main_Menu");
		Host.Frame();
		Assert.True(Shows("guitexture strip"));
		Assert.False(Shows("guitexture play"));
		Host.Run(0.4f);
		Assert.True(Shows("guitexture play"));
		Assert.False(Shows("guitexture rate"));
		Host.Run(2);
		Assert.Equal(1, Printed("play backGround_Music"));
		// The rate button shows its pressed texture for the frame of the tap and its plain one
		// again on the next frame.
		Host.Click(307, 461);
		Assert.True(Shows("guitexture btnRate_Textures1"));
		Assert.Equal(1, Printed("play button_Sound"));
		Assert.Equal(1, Printed("open "));
		Host.Frame();
		Assert.True(Shows("guitexture btnRate_Textures0"));
		Host.Click(717, 461);
		Assert.Equal(2, Printed("open "));
		Assert.Equal(2, Printed("play button_Sound"));
		Host.Click(410, 614);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1, Printed("stop backGround_Music"));
		Host.Click(410, 614);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal(2, Printed("play backGround_Music"));
		// Three clicks after two link taps and two music taps means only one of the music taps
		// clicked.
		Assert.Equal(3, Printed("play button_Sound"));
		// Turning effects off is silent; turning them on clicks.
		Host.Click(614, 614);
		Assert.Equal(1, PlayerPrefs.GetInt("FX"));
		Assert.Equal(3, Printed("play button_Sound"));
		Host.Click(614, 614);
		Assert.Equal(0, PlayerPrefs.GetInt("FX"));
		Assert.Equal(4, Printed("play button_Sound"));
		Host.Click(512, 307);
		Host.Frame();
		Assert.Equal(1, Printed("activity indicator"));
		Assert.Equal("Mission", Scene);
	}

	[Fact]
	public void OneSoundSurvivesLoadsAndClicksOnlyWithEffectsOn () {
		ToMap();
		var first = Sound.GetInstance();
		Host.Click(70, 690);
		Host.Frame();
		Assert.Equal("mainmenu", Scene);
		// The map's back button returns to the main menu, where the same instance is still served
		// and only one object is tagged sound.
		Assert.Same(first, Sound.GetInstance());
		Assert.Single(GameObject.FindGameObjectsWithTag("sound"));
		int clicks = Printed("play button_Sound");
		PlayerPrefs.SetInt("FX", 1);
		first.SendMessage("Play_FxSound");
		Assert.Equal(clicks, Printed("play button_Sound"));
		PlayerPrefs.SetInt("FX", 0);
		first.SendMessage("Play_FxSound");
		Assert.Equal(clicks + 1, Printed("play button_Sound"));
		// A mission destroys it; the next menu's copy takes over.
		ToMission(1);
		// A destroyed object converts to false, so this checks that entering a mission removed it.
		Assert.False(first);
		Start("mainmenu");
		Assert.True(Sound.GetInstance());
		Assert.NotSame(first, Sound.GetInstance());
	}

	[Fact]
	public void MapPlaysOnlyUnlockedMissions () {
		ToMap();
		Assert.True(Shows("texture mapTexture at 0,0 1024x768"));
		Assert.True(Shows("button level01Texture at 38,270"));
		Assert.True(Shows("button lockedTexture at 240,240"));
		// With Mission2 still locked the tap on its slot changes nothing and the map stays loaded;
		// after unlocking, one frame redraws the slot before the same tap is tried again.
		Host.Click(282, 286);
		Host.Frame();
		Assert.Equal("Mission", Scene);
		PlayerPrefs.SetInt("Mission2", 1);
		Host.Frame();
		Assert.True(Shows("button level02Texture at 240,240"));
		Host.Click(282, 286);
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("SelectMission"));
		Assert.Equal("GamePlay2", Scene);
	}

	[Fact]
	public void MenuHelicopterSpinsAndTheOtherTurnsToIt () {
		Start("mainmenu");
		var helicopter = Find<ObjectRotationScript>().transform;
		var looker = Find<MenuLookAtPlayer>().transform;
		Host.Frame();
		var before = helicopter.forward;
		Host.Frame();
		// A dot product between 0.9 and 0.99 means the helicopter turns between about 8° and 26°
		// in one frame; two seconds later the other object must face it within about 8°.
		Assert.InRange(Vector3.Dot(before, helicopter.forward), 0.9f, 0.99f);
		Host.Run(2);
		Assert.True(Vector3.Dot(looker.forward, (helicopter.position - looker.position).normalized) > 0.99f);
	}
}
