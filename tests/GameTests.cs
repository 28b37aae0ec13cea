/*
 * Tests the menu and the tutorial by building scenes through Program.Menu and Program.Help,
 * running stub frames and asserting on positions, scales, PlayerPrefs, scene names and hint state.
 * PlayerPrefs and the Instance fields are static and shared between tests. LoadScene resets only
 * the objects, so tests read or reset the prefs they check.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu's and the tutorial's jobs, through the scenes the example builds.</summary>
public class GameTests
{
	[Fact]
	public void MenuOpens()
	{
		MenuPageHandler menu = Program.Menu(true);
		Engine.Frames(3);
		var ends = new[] { menu.Title, menu.LBBtn, menu.AchBtn, menu.WatchVideoBtn, menu.SettingsBtn }.Select(o => o.transform.localPosition);
		// These are the end positions after three seconds of frames.
		Assert.Equal("(-653, 350, 0) (-240, -320, 0) (240, -320, 0) (630, 340, 0) (410, 338, 0)", string.Join(" ", ends));
		// The start button is back at full scale, the fill is full, loading is hidden, and the
		// settings page has hidden itself in Awake.
		Assert.Equal((Vector3.one, 1f, false, false), (menu.StartBtn.transform.localScale, menu.TitlePatch.GetComponent<Image>().fillAmount,
			menu.LoadingObj.activeSelf, settingsPageHandler.Instance.gameObject.activeSelf));
		Assert.Equal("MenuMusic", AudioClipManager.Instance.MusicSource.clip.name);
	}

	[Fact]
	public void PlayLoadsCarMenu()
	{
		Program.Menu(true).PlayClick();
		// LoadScene has destroyed the menu, but the kept reference still reports the loading
		// object's last active state.
		Assert.Equal(("CarMenu", true), (Engine.scene, MenuPageHandler.Instance.LoadingObj.activeSelf));
	}

	[Fact]
	public void SettingsShowsPageOverMusic()
	{
		Program.Menu(true).SettingsClick();
		AudioClipManager sounds = AudioClipManager.Instance;
		Assert.Equal((true, "ButtonClick", "MenuMusic"), (settingsPageHandler.Instance.gameObject.activeSelf, sounds.EffectsSource.clip.name, sounds.MusicSource.clip.name));
	}

	/// <summary>
	/// With a watched video 200 coins are added. Unwatched or without ads nothing is added, and
	/// without ads the AdManager reads false.
	/// </summary>
	[Theory]
	[InlineData(true, true, 200)]
	[InlineData(true, false, 0)]
	[InlineData(false, true, 0)]
	public void RewardVideoAddsCoinsOnlyWhenWatched(bool ads, bool watched, int added)
	{
		MenuPageHandler menu = Program.Menu(ads);
		// Read first because coins carry over from earlier tests.
		int coins = PlayerPrefs.GetInt("Coins");
		if (ads)
			AdManager.instance.watched = watched;
		Engine.Frames(1);
		menu.WatchVideoBtnClick();
		Assert.Equal((coins + added, 1f, ads), (PlayerPrefs.GetInt("Coins"), menu.TitlePatch.GetComponent<Image>().fillAmount, (bool)AdManager.instance));
	}

	/// <summary>The hint shown, the usable controls, the time scale, HelpShown and the scene.</summary>
	static string State(HelpLvlController h)
	{
		// For example, "0 AB-- 0.1 0 HelpLvl" means hint 0 is shown, Accel and Brake are usable,
		// the time scale is 0.1, HelpShown is 0 and the scene is HelpLvl.
		var hints = new[] { h.Help0, h.Help1, h.Help2, h.Help3, h.Help4, h.Help5 }.Select((o, i) => o.activeSelf ? i + "" : "");
		// Each button gives the first letter of its object's name, or '-' when not interactable.
		var usable = new[] { h.AccelBtn, h.BrakeBtn, h.HandBrakeBtn, h.BoosterBtn }.Select(b => b.GetComponent<Button>().interactable ? b.gameObject.name[0] : '-');
		return $"{string.Concat(hints)} {string.Concat(usable)} {Time.timeScale} {PlayerPrefs.GetInt("HelpShown")} {Engine.scene}";
	}

	[Fact]
	public void HelpStepSlowsTimeUntilClosed()
	{
		// Reset because another test may already have set HelpShown to 1.
		PlayerPrefs.SetInt("HelpShown", 0);
		HelpTriggerHandler trigger = Program.Help(true);
		HelpLvlController help = HelpLvlController.Instance;
		Assert.False(help.RacePanel.activeSelf || help.ControlsPanel.activeSelf);
		help.StartHelp();
		Engine.Frames(1);
		Assert.True(help.ControlsPanel.activeSelf && !help.RacePanel.activeSelf);
		Assert.Equal("0 AB-- 0.1 0 HelpLvl", State(help));
		Engine.Frames(3);
		// After three seconds the hint is hidden and time runs at full speed again.
		Assert.Equal(" AB-- 1 0 HelpLvl", State(help));
		trigger.ShowHelp();
		Assert.Equal("1 A--- 0.1 0 HelpLvl", State(help));
		// closed before the end: nothing recorded, the level stays
		help.CloseHelp();
		Assert.Equal(" A--- 1 0 HelpLvl", State(help));
	}

	[Fact]
	public void LastHelpFreezesUntilClosed()
	{
		HelpTriggerHandler trigger = Program.Help(true);
		// Five triggers step through to the last hint, Help5, which stops time entirely.
		for (int i = 0; i < 5; i++)
			trigger.ShowHelp();
		Engine.Frames(1);
		Assert.Equal("5 ABHB 0 0 HelpLvl", State(HelpLvlController.Instance));
		HelpLvlController.Instance.CloseHelp();
		// Closing the last hint records HelpShown as 1 and loads CarMenu.
		Assert.Equal(" ABHB 1 1 CarMenu", State(HelpLvlController.Instance));
	}

	[Fact]
	public void RacePanelStaysWithHelpOff()
	{
		Program.Help(false);
		Assert.True(HelpLvlController.Instance.RacePanel.activeSelf);
	}
}
