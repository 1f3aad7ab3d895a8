// The console player: it does the Unity player's part. It loads the scenes that Scenes builds, runs
// the frames at 1/30 s, turns typed commands into the frame's input and prints the screen.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ConsolePlayer
{
	/// <summary>
	/// One frame is 1/30 s. The wait and hold commands turn seconds into frames with it, so "wait
	/// 2" runs Math.Round(2 / (1/30)) = 60 frames.
	/// </summary>
	public const float FrameTime = 1.0f / 30.0f;

	// Frames run after each command, so that its effect shows.
	const int SettleFrames = 5;

	static readonly string[] none = new string[0];

	public static void Main()
	{
		ConsolePlayer player = new ConsolePlayer();
		Console.WriteLine(player.Screen());
		string line;
		// Quitting is checked before each read, so a command that made the game call
		// Application.Quit (which sets Host.quitCalled) ends the loop. End of input and the word
		// quit also end it.
		while (!Host.quitCalled && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.WriteLine(player.Do(line));
	}

	public ConsolePlayer()
	{
		Host.Reset();
		Scenes.Register();
		// This call is made only for its effect: with SpecialFolderOption.Create the
		// application-data folder is made if it is missing. The returned path is dropped.
		Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create);
		// LoadScene only records the name. The 15 idle frames let Boot load and its scripts run
		// before the first screen is printed.
		SceneManager.LoadScene("Boot");
		Run(15, none);
	}

	/// <summary>
	/// Carries out one command and returns the screen after it, or says why it can't.
	/// </summary>
	public string Do(string command)
	{
		// Split gives at most two parts: the word and everything after the first space. So "click
		// Yes, Close Shop" gives "click" and "Yes, Close Shop", and a blank line gives the word
		// "", which falls to the unknown-command case.
		string[] parts = command.Trim().Split(' ', 2);
		string word = parts[0];
		string rest = parts.Length > 1 ? parts[1].Trim() : "";
		switch (word)
		{
		case "down":
		case "up":
		case "left":
		case "right":
		case "confirm":
			string button = char.ToUpper(word[0]) + word.Substring(1);
			// A press spans two frames. The first puts the button in the first two lists (going
			// down and held), and the second puts it only in the third (released), so InputC sees
			// GetButtonDown and then GetButtonUp come true once each.
			Host.SetInput(new[] { button }, new[] { button }, none, false, false);
			Host.Frame(FrameTime);
			Host.SetInput(none, none, new[] { button }, false, false);
			Host.Frame(FrameTime);
			break;
		case "wait":
		case "hold":
			float seconds;
			if (!float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds) || seconds < 0)
				return "wait and hold take a number of seconds";
			// Hold keeps Confirm held through every frame and then releases it in one more frame,
			// while wait holds nothing. For example, "hold 0.5" runs 15 held frames, one release
			// frame, then the settle frames.
			string[] held = word == "hold" ? new[] { "Confirm" } : none;
			Run((int)Math.Round(seconds / FrameTime), held);
			Host.SetInput(none, none, held, false, false);
			Host.Frame(FrameTime);
			break;
		case "point":
		case "click":
			GameObject option = FindOption(rest);
			if (option == null)
				return "no option labelled \"" + rest + "\" is shown";
			PointerEventData pointer = new PointerEventData(EventSystem.current);
			// The mouse counts as moved for this frame, which makes InputC switch a top menu that
			// can use the mouse into mouse mode. Mouse button 0 is reported down only for click.
			Host.SetInput(none, none, none, true, word == "click");
			// The pointer events reach the option at once, before the frame runs. Enter comes
			// first for both commands, and click follows for click only.
			ExecuteEvents.Execute(option, pointer, ExecuteEvents.pointerEnterHandler);
			if (word == "click")
				ExecuteEvents.Execute(option, pointer, ExecuteEvents.pointerClickHandler);
			Host.Frame(FrameTime);
			break;
		default:
			return "unknown command: " + command.Trim();
		}
		// Each command that gets this far ends with the settle frames. The early error returns run
		// no frames and print no screen.
		Run(SettleFrames, none);
		return Screen();
	}

	void Run(int frames, string[] held)
	{
		for (int i = 0; i < frames && !Host.quitCalled; i++)
		{
			Host.SetInput(none, held, none, false, false);
			Host.Frame(FrameTime);
		}
	}

	/// <summary>
	/// The scene's name and music, then every active Text and Image in hierarchy order.
	/// </summary>
	public string Screen()
	{
		StringBuilder screen = new StringBuilder();
		AudioSource source = BGManager.bgm == null ? null : BGManager.bgm.GetComponent<AudioSource>();
		string music = source != null && source.isPlaying && source.clip != null ? source.clip.name : "none";
		screen.AppendLine("== " + Host.sceneName + " ==  music: " + music);
		foreach (GameObject root in Host.rootObjects)
			Show(root, screen);
		return screen.ToString();
	}

	void Show(GameObject obj, StringBuilder screen)
	{
		if (!obj.activeSelf)
			return;
		Text text = obj.GetComponent<Text>();
		if (text != null && text.text != "")
			screen.AppendLine(ShowText(obj, text));
		Image image = obj.GetComponent<Image>();
		if (image != null)
			screen.AppendLine("[" + (image.sprite != null ? image.sprite.name : "no image") + "]" + Tint(image.color));
		foreach (Transform child in obj.transform)
			Show(child.gameObject, screen);
	}

	string ShowText(GameObject obj, Text text)
	{
		Button option = OptionOf(obj);
		if (option != null)
		{
			string line = (EventSystem.current.currentSelectedGameObject == option.gameObject ? "> " : "  ") + text.text;
			if (!option.interactable)
				line += " (disabled)";
			Toggle toggle = FindToggle(option.gameObject);
			if (toggle != null)
				line += toggle.isOn ? " [on]" : " [off]";
			return line + Tint(text.color);
		}
		// Trailing newlines are dropped, and a multi-line value goes under the object's name with
		// each line indented four spaces. So "a\nb\n" in a Text named Opening prints "Opening:",
		// then "    a" and "    b".
		string value = text.text.TrimEnd('\n');
		if (value.Contains('\n'))
			return obj.name + ":" + Tint(text.color) + "\n    " + value.Replace("\n", "\n    ");
		return obj.name + ": " + value + Tint(text.color);
	}

	/// <summary>
	/// Exact white prints nothing, and exact red or green print their name. Any other colour prints
	/// r, g and b to two decimals, such as " (colour 0.6 1 0.6)"; alpha takes part in the
	/// comparisons but is not printed.
	/// </summary>
	static string Tint(Color color)
	{
		if (color == Color.white)
			return "";
		if (color == Color.red)
			return " (red)";
		if (color == Color.green)
			return " (green)";
		return string.Format(System.Globalization.CultureInfo.InvariantCulture, " (colour {0:0.##} {1:0.##} {2:0.##})", color.r, color.g, color.b);
	}

	static Button OptionOf(GameObject obj)
	{
		// Walks from the object up through its parents and returns the first Button found. This
		// way the Text on a Label child belongs to the Button on its option object.
		for (Transform t = obj.transform; t != null; t = t.parent)
		{
			if (t.GetComponent<Button>() != null)
				return t.GetComponent<Button>();
		}
		return null;
	}

	static Toggle FindToggle(GameObject obj)
	{
		if (obj.GetComponent<Toggle>() != null)
			return obj.GetComponent<Toggle>();
		foreach (Transform child in obj.transform)
		{
			Toggle toggle = FindToggle(child.gameObject);
			if (toggle != null)
				return toggle;
		}
		return null;
	}

	/// <summary>
	/// The shown option whose text is the label; where several are, the last drawn, which lies on top.
	/// </summary>
	static GameObject FindOption(string label)
	{
		List<GameObject> found = new List<GameObject>();
		foreach (GameObject root in Host.rootObjects)
			FindOption(root, label, found);
		return found.Count > 0 ? found[found.Count - 1] : null;
	}

	static void FindOption(GameObject obj, string label, List<GameObject> found)
	{
		if (!obj.activeSelf)
			return;
		Text text = obj.GetComponent<Text>();
		// Only Texts with a Button on themselves or an ancestor count, and what is collected is
		// the Button's object, not the Text's.
		if (text != null && text.text == label && OptionOf(obj) != null)
			found.Add(OptionOf(obj).gameObject);
		foreach (Transform child in obj.transform)
			FindOption(child.gameObject, label, found);
	}
}
