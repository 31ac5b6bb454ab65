/*
 * Checks the alarm panel, the sounds and the view. AlarmLights reads the sprites of imgAlarm0 to
 * imgAlarm4, one light per room, and Audio takes a named object's AudioSource. The tests follow
 * rooms with broken modules as they blink and sound until repaired, then check the saved music
 * volume, the effect sounds, the camera's 16:9 letterbox and the billboard's rotation.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AlarmSoundAndViewTests : GameTest {

	private string[] AlarmLights () {
		return Enumerable.Range(0, 5).Select(room => Sprite("imgAlarm" + room)).ToArray();
	}

	private AudioSource Audio (string name) {
		return scene.Find(name).GetComponent<AudioSource>();
	}

	[Fact]
	public void RoomsWithABrokenModuleBlinkAndSoundTheAlarmUntilRepaired () {
		Load();
		scene.Wait(1);
		// Rooms 0, 1 and 4 hold broken modules: their lights swap between tileAlarm_2 and
		// tileAlarm_1 from one second to the next, while rooms 2 and 3 stay at tileAlarm_0.
		Assert.Equal(new[] {"tileAlarm_2", "tileAlarm_2", "tileAlarm_0", "tileAlarm_0", "tileAlarm_2"}, AlarmLights());
		Assert.True(Audio("alarm1").isPlaying);
		scene.Wait(1);
		Assert.Equal(new[] {"tileAlarm_1", "tileAlarm_1", "tileAlarm_0", "tileAlarm_0", "tileAlarm_1"}, AlarmLights());

		// a playing alarm is not started again
		SoundManager.instance.levelSound = 0.2f;
		scene.Wait(1);
		Assert.Equal(0.5f, Audio("alarm1").volume);

		Click("btnNav0", "POWERPLANT1", "btnTabMaintenance", "btnAction", "POWERDIST", "btnTabMaintenance", "btnAction");
		Click("btnNav1", "STORAGE", "btnTabMaintenance", "btnAction");
		scene.Wait(13);
		Click("btnNav4", "CO2RECLAIMER", "btnTabMaintenance", "btnAction");
		scene.Wait(15);
		// Room 0's repairs have had 28 seconds and its light is out, but the room 4 repair has had
		// only 15, and the alarm plays on while its light is lit.
		Assert.NotEqual("tileAlarm_0", Sprite("imgAlarm4"));
		Assert.Equal("tileAlarm_0", Sprite("imgAlarm0"));
		Assert.True(Audio("alarm1").isPlaying);
		scene.Wait(1);
		Assert.All(AlarmLights(), light => Assert.Equal("tileAlarm_0", light));
		Assert.False(Audio("alarm1").isPlaying);
	}

	[Fact]
	public void MusicPlaysAtTheSavedVolumeAndSoundEffectsComeFromResources () {
		PlayerPrefs.SetFloat("LEVEL_MUSIC", 0.3f);
		Load();
		AudioSource music = Audio("audioAmbient");
		Assert.True(music.isPlaying);
		// The music volume comes from the LEVEL_MUSIC key saved before Load.
		Assert.Equal(0.3f, music.volume);
		SoundManager.instance.PauseAmbient();
		Assert.False(music.isPlaying);
		SoundManager.instance.UnPauseAmbient();
		Assert.True(music.isPlaying);
		SoundManager.instance.levelMusic = 0.8f;
		SoundManager.instance.UpdateMusicVolume();
		Assert.Equal(0.8f, music.volume);

		// one audio source of the SoundManager's own plays every effect
		AudioSource effects = Audio("SoundManager");
		// Resources has no file named missing, so no clip is played and oneShotClip stays null.
		SoundManager.instance.PlaySound("missing");
		Assert.Null(effects.oneShotClip);
		SoundManager.instance.PlaySound("click");
		SoundManager.instance.PlaySound("click");
		Assert.Equal("click", effects.oneShotClip.name);
		Assert.Equal(0.5f, effects.volume);
		// Two plays still leave a single AudioSource, at a volume of 0.5.
		Assert.Single(scene.Find("SoundManager").GetComponents<AudioSource>());
	}

	/// <summary>
	/// At 1024x768 a 16:9 picture of full width is 576 high, and 576/768 = 0.75, leaving 0.125 bars
	/// above and below. At 2560x1080 it is 1920 wide, and 1920/2560 = 0.75, leaving 0.125 bars left
	/// and right.
	/// </summary>
	[Theory]
	[InlineData(1024, 768, 0f, 0.125f, 1f, 0.75f)]
	[InlineData(2560, 1080, 0.125f, 0f, 0.75f, 1f)]
	public void TheCameraIsLetterboxedTo16By9 (int width, int height, float x, float y, float w, float h) {
		Screen.SetResolution(width, height, true);
		Load();
		Assert.Equal(new Rect(x, y, w, h), scene.Find("Main Camera").GetComponent<Camera>().rect);
	}

	[Fact]
	public void TheBillboardTakesTheCameraRotation () {
		Load();
		// One frame lets the billboard update before its rotation is read.
		scene.Wait(Scene.frameTime);
		Assert.Equal(scene.Find("Main Camera").transform.rotation, scene.Find("BillBoard").transform.rotation);
		Assert.NotEqual(Quaternion.identity, scene.Find("BillBoard").transform.rotation);
	}
}
