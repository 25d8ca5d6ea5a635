// The start: the host's part of the game. It holds the build's scenes as Unity's scene files and
// inspector would (objects, components, field values, button wiring), runs the frame loop at 60
// frames a second, and reads the player's input as typed lines.
using System;
using System.Linq;
using LightMixer.Scripts;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public const float FrameTime = 1f / 60;

	/// <summary>
	/// The platform is set first because the back key opens the exit dialog only on Android. The
	/// splash, scene 0, then runs for two seconds (120 frames) before it is ended.
	/// </summary>
	public static void Main()
	{
		Application.platform = RuntimePlatform.Android;
		Build();
		Application.LoadLevel(0);
		Wait(2);
		// As the end of the splash animation would.
		Find("Splash").GetComponent<Splash>().NextScene();
		// A scene that NextScene asks for appears only after a frame, so the first screen printed
		// is the menu.
		Wait(FrameTime);
		PrintScreen();
		// Runs until input ends, when ReadLine returns null, and prints the screen again after
		// each line.
		for (string line; (line = Console.ReadLine()) != null;)
		{
			Do(line);
			PrintScreen();
		}
	}

	public static void Build()
	{
		ConsoliAds.Instance.supportEmail = "support@example.com";
		ConsoliAds.Instance.moreFunAddress = "https://example.com/more-games";
		ConsoliAds.Instance.rateUsAddress = "https://example.com/rate";
		// Clearing first lets Build run again, as each test does, without doubling the list. A
		// scene's index here is what LoadLevel takes: the splash is 0, the menu 1 and gameplay 2.
		Application.buildScenes.Clear();
		Application.buildScenes.Add(() => Make("Splash").AddComponent<Splash>());
		Application.buildScenes.Add(MainMenuScene);
		Application.buildScenes.Add(GameplayScene);
	}

	static void MainMenuScene()
	{
		MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
		GameObject root = menu.gameObject;
		// The dialogs start inactive, so Find and Tap miss them and their buttons until they are
		// opened.
		menu.RateUs = Make("RateUs", root, false);
		menu.ExitDialog = Make("ExitDialog", root, false);
		menu.LevelSelection = Make("LevelSelection", root, false);
		Tappable("Play", root, menu.PlayBtn);
		Tappable("MoreFun", root, menu.MoreFunBtn);
		Tappable("Feedback", root, menu.SendMail);
		Tappable("RemoveAds", root, menu.RemoveAdsUp);
		Tappable("Restore", root, menu.RestorePurchases);
		Tappable("Rate", root, () => menu.RateUs.SetActive(true));
		Tappable("RateNow", menu.RateUs, () => { menu.RateUsBtn(); menu.RateUs.SetActive(false); });
		Tappable("Later", menu.RateUs, () => { menu.RateLater(); menu.RateUs.SetActive(false); });
		Tappable("Yes", menu.ExitDialog, menu.Exit);
		Tappable("No", menu.ExitDialog, () => menu.ExitDialog.SetActive(false));

		LevelSelect select = menu.LevelSelection.AddComponent<LevelSelect>();
		select.Locked = true;
		for (int level = 1; level <= 4; level++)
		{
			// A fresh copy is made on each pass, because capturing the shared loop variable would
			// make every button play level 5.
			int chosen = level;
			select.LevelButtons.Add(Tappable("Level" + level, menu.LevelSelection, () => select.PlayLevel(chosen)));
		}
		Tappable("Back", menu.LevelSelection, select.BackBtn);
		Tappable("Quit", menu.LevelSelection, select.GameQuit);
		// The loading screen and its bar stay hidden until a level is chosen.
		select.Load_Screen = Make("Loading", menu.LevelSelection, false);
		select.FillBar = Make("Bar", select.Load_Screen).AddComponent<Slider>();
	}

	static void GameplayScene()
	{
		GameObject controller = Make("GameController");
		controller.tag = "GameController";
		// With one objective, the first Ok on the hint dialog clears level 1, as the tests show.
		controller.AddComponent<LevelManager>().Objectives = 1;
		// The player is made at the origin, five units from NearLight, which the proximity test
		// lights at intensity 3.
		Make("Player").tag = "Player";

		TalkInstruction talk = Make("Instructions").AddComponent<TalkInstruction>();
		talk.TalkArr1 = new[] { "Find the glowing lights.", "Follow the music.", "Reach the exit." };
		talk.InstrutionObj = Make("HintDialog", talk.gameObject, false);
		talk.TextTalk = Make("Hint", talk.InstrutionObj).AddComponent<Text>();
		talk.NextBtn = Tappable("Next", talk.InstrutionObj, talk.nextTalk).gameObject;
		talk.OkBtn = Tappable("Ok", talk.InstrutionObj, talk.OkTalk).gameObject;
		talk.NextBtn.SetActive(false);
		talk.OkBtn.SetActive(false);
		Tappable("Help", talk.gameObject, talk.TalkStart);

		AudioPulse bass = Lamp("BassLight", new Vector3(-4, 2, 0)).AddComponent<AudioPulse>();
		bass.Range = 1;
		bass.Max = 5;
		bass.sampleRate = 0.1f;
		Lamp("ColorLight", new Vector3(4, 2, 0)).AddComponent<AudioPulseColor>().BaseColor = new Color(0.2f, 0.2f, 0.2f);
		LightAnimator spin = Lamp("SpinLight", new Vector3(0, 4, 0)).AddComponent<LightAnimator>();
		spin.Speed = 0.5f;
		spin.Direction = new Vector3(0, 45, 0);
		GameObject centre = Make("OrbitCentre");
		centre.transform.position = new Vector3(0, 2, 0);
		// The light starts 2 units from its parent centre; in the orbit test a speed of 90 turns
		// it a quarter round each second.
		Lamp("OrbitLight", new Vector3(2, 2, 0), centre).AddComponent<LightOrbit>().Speed = 90;
		LightPulse pulse = Lamp("PulseLight", new Vector3(0, 2, -4)).AddComponent<LightPulse>();
		pulse.Speed = 2;
		pulse.MaxIntensity = 1;
		pulse.pulseOffset = true;
		Lamp("NearLight", new Vector3(3, 0, 4)).AddComponent<Proximity>();
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.SetActive(active);
		return g;
	}

	static Button Tappable(string name, GameObject parent, Action onClick)
	{
		Button button = Make(name, parent).AddComponent<Button>();
		button.onClick = onClick;
		return button;
	}

	static GameObject Lamp(string name, Vector3 position, GameObject parent = null)
	{
		GameObject g = Make(name, parent);
		g.transform.position = position;
		g.AddComponent<Light>();
		return g;
	}

	/// <summary>
	/// Returns the first active object of that name in GameObject.all, or null; objects under an
	/// inactive parent count as inactive.
	/// </summary>
	public static GameObject Find(string name) => GameObject.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

	public static void Wait(float seconds)
	{
		// Rounds to whole frames, at least one: 2 s gives 120, 0.08 s gives 4.8 rounded to 5, and
		// 0.005 s gives 0.3, rounded to 0 and then raised to 1.
		for (int frame = 0; frame < Math.Max(1, (int)Math.Round(seconds / FrameTime)); frame++)
		{
			Application.Frame(FrameTime);
		}
	}

	// Taps the active, interactable button of that name.
	public static bool Tap(string name)
	{
		Button button = Find(name)?.GetComponent<Button>();
		// Missing, inactive, button-less or disabled targets all return false, which lets callers
		// loop until a button goes away.
		if (button == null || !button.interactable)
		{
			Console.WriteLine(name + " can't be tapped");
			return false;
		}
		button.onClick();
		return true;
	}

	// One typed line, then a frame.
	public static void Do(string line)
	{
		// A blank line leaves no words, so FirstOrDefault gives null and the usage line is
		// printed.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "tap":
				Tap(words[1]);
				Wait(FrameTime);
				break;
			case "key":
				// The key name is parsed ignoring case, and the key is held for exactly one frame.
				Input.held.Add(Enum.Parse<KeyCode>(words[1], true));
				Wait(FrameTime);
				Input.held.Clear();
				break;
			case "sound":
				// Only one bin is lit. Frequencies map linearly onto 512 bins up to half the
				// output rate, so at a rate of 48000 a 440 Hz tone lands at 440 × 512 / 24000 =
				// 9.39, truncated to bin 9.
				Array.Clear(AudioListener.spectrum);
				AudioListener.spectrum[(int)(float.Parse(words[1]) * 512 / (AudioSettings.outputSampleRate / 2))] = float.Parse(words[2]);
				Wait(FrameTime);
				break;
			case "wait":
				Wait(float.Parse(words[1]));
				break;
			default:
				Console.WriteLine("tap NAME, key NAME, sound HZ LEVEL or wait SECONDS");
				break;
		}
	}

	// Each active object with what it shows.
	public static void PrintScreen()
	{
		Console.WriteLine();
		foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy))
		{
			// Appends the text in quotes, the slider value, a mark for a disabled button and, for
			// lights, their intensity to two decimals, colour, position and facing.
			string shows = g.GetComponent<Text>() is Text text ? " \"" + text.text + "\"" : "";
			shows += g.GetComponent<Slider>() is Slider bar ? " bar " + bar.value : "";
			shows += g.GetComponent<Button>() is Button button && !button.interactable ? " (can't be tapped)" : "";
			shows += g.GetComponent<Light>() is Light light
				? $" light {light.intensity:F2} {light.color} at {g.transform.position} facing {g.transform.rotation * new Vector3(0, 0, 1)}"
				: "";
			Console.WriteLine("  " + g.name + shows);
		}
	}
}
