/*
 * Builds the menu or tutorial scene on the stub engine and runs its frames. It replays the
 * command-line steps as player actions and prints what is shown, what is usable, the time scale,
 * coins, HelpShown and the scene after each step. The first argument picks the scene: "help"
 * builds the tutorial, and anything else builds the menu with ads.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>Does the engine's part: builds the named scene, runs frames and does what the player does.</summary>
public static class Program
{
	public static void Main(string[] args)
	{
		bool help = args[0] == "help";
		HelpTriggerHandler trigger = help ? Help(true) : null;
		MenuPageHandler menu = help ? null : Menu(true);
		// Uses the stub's bool conversion, so in help mode the null menu skips this block.
		if (menu)
		{
			Engine.Frames(3);
			foreach (GameObject o in new[] { menu.Title, menu.LBBtn, menu.AchBtn, menu.WatchVideoBtn, menu.SettingsBtn, menu.StartBtn })
				Console.WriteLine($"{o.name} at {o.transform.localPosition}, scale {o.transform.localScale}");
			Console.WriteLine("fill " + menu.TitlePatch.GetComponent<Image>().fillAmount);
		}
		Console.WriteLine(Line());
		// In help mode "start" is put first, so the tutorial has begun before the given steps run.
		foreach (string step in help ? args.Skip(1).Prepend("start") : args.Skip(1))
		{
			switch (step)
			{
				case "start": HelpLvlController.Instance.StartHelp(); break;
				case "trigger": trigger.ShowHelp(); break;
				case "close": HelpLvlController.Instance.CloseHelp(); break;
				case "play": menu.PlayClick(); break;
				case "settings": menu.SettingsClick(); break;
				case "video" or "skip":
					// This is set before the click so the stub reward video reports it: "video"
					// gives true and "skip" gives false.
					AdManager.instance.watched = step == "video";
					menu.WatchVideoBtnClick();
					break;
			}
			// One frame lets due invokes and Update run before the state is printed.
			Engine.Frames(1);
			Console.WriteLine(step + ": " + Line());
			// In help mode three more seconds pass after each printout, so the next step sees the
			// level after that wait.
			if (help)
				Engine.Frames(3);
		}
	}

	public static MenuPageHandler Menu(bool ads)
	{
		// LoadScene destroys and unregisters every object made so far, so it must come before this
		// scene's objects are created.
		SceneManager.LoadScene("MainMenu");
		Audio();
		if (ads)
			new GameObject("Ads").AddComponent<AdManager>();
		new GameObject("SettingsPage").AddComponent<settingsPageHandler>();
		MenuPageHandler menu = Linked<MenuPageHandler>("Menu");
		// Runs after every object exists, so each Awake sees the fields Linked filled in and the
		// other Instance fields.
		Engine.StartScene();
		return menu;
	}

	/// <summary>Loads the tutorial level, with help on or off, and returns its track trigger.</summary>
	public static HelpTriggerHandler Help(bool helpOn)
	{
		SceneManager.LoadScene("HelpLvl");
		RGSK.RaceManager.IsHelpOn = helpOn;
		Audio();
		Linked<HelpLvlController>("HelpLvl");
		HelpTriggerHandler trigger = new GameObject("Trigger").AddComponent<HelpTriggerHandler>();
		Engine.StartScene();
		return trigger;
	}

	static void Audio()
	{
		GameObject audio = new GameObject("Audio");
		AudioClipManager sounds = audio.AddComponent<AudioClipManager>();
		sounds.MusicSource = audio.AddComponent<AudioSource>();
		sounds.MusicSource.loop = true;
		sounds.EffectsSource = audio.AddComponent<AudioSource>();
		sounds.BGClip = new AudioClip { name = "MenuMusic" };
		sounds.ButtonClip = new AudioClip { name = "ButtonClick" };
	}

	/// <summary>Links each GameObject or Image field to a new object of its name, as the scene does.</summary>
	static T Linked<T>(string name) where T : MonoBehaviour, new()
	{
		T behaviour = new GameObject(name).AddComponent<T>();
		foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject) || f.FieldType == typeof(Image)))
		{
			GameObject o = new GameObject(field.Name);
			// Any field named Help-something, such as Help0, starts hidden; all others start
			// shown.
			o.SetActive(!field.Name.StartsWith("Help"));
			Image image = o.AddComponent<Image>();
			// A field such as "AccelBtn" also gets a Button, so it can appear in the usable list.
			if (field.Name.EndsWith("Btn"))
				o.AddComponent<Button>();
			field.SetValue(behaviour, field.FieldType == typeof(Image) ? image : o);
		}
		return behaviour;
	}

	static string Line()
	{
		var shown = Engine.objects.Where(o => o.activeSelf);
		// An object with no Button gives null here, which is not equal to true, so only active
		// objects with an interactable Button count.
		var usable = shown.Where(o => o.GetComponent<Button>()?.interactable == true);
		return $"shows: {string.Join(" ", shown.Select(o => o.name))} | usable: {string.Join(" ", usable.Select(o => o.name))}"
			+ $" | timeScale {Time.timeScale} | coins {PlayerPrefs.GetInt("Coins")} | HelpShown {PlayerPrefs.GetInt("HelpShown")} | scene {Engine.scene}";
	}
}
