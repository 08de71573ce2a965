// The start: does the engine's part. Builds the scene, reads button presses and match results from
// standard input, one a line, and after each prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

Scene scene = new Scene();
Dictionary<string, string> shown = new Dictionary<string, string>();
Show(false);
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	Console.WriteLine("> " + line);
	try { Run(words); }
	catch (FormatException) { Console.WriteLine("not a number in: " + line); }
	Show(true);
}

void Run(string[] w)
{
	PlayerTurnController turns = scene.game.playerTurnController;
	GameObject target;
	GameMode mode;
	if (w[0] == "leaderboards" && w.Length == 1)
		scene.game.SocialWrapper.ShowLeaderboards();
	else if (w[0] == "mode" && w.Length == 2 && Enum.TryParse(w[1], out mode))
		scene.game.CurrentGameMode = mode;
	else if (w[0] == "turn" && w.Length == 2)
		turns.TurnIndex = int.Parse(w[1]);
	else if (w[0] == "player" && w.Length == 9)
	{
		PlayerScore s = w[1] == "2" ? turns.ScorePlayer02 : turns.ScorePlayer01;
		int[] n = w.Skip(2).Select(int.Parse).ToArray();
		s.Goals = n[0]; s.Kicks = n[1]; s.TopCorner = n[2]; s.TopMiddle = n[3]; s.BottomMiddle = n[4]; s.BottomCorner = n[5]; s.Score = n[6];
	}
	else if (w.Length == 2 && scene.objects.TryGetValue(w[0], out target))
		target.SendMessage(w[1]);
	else
		Console.WriteLine("unknown command or object: " + string.Join(" ", w));
}

// Prints each label whose text changed, each object shown or hidden, each carousel scrolled, and the popup while it is up.
void Show(bool print)
{
	foreach (GameObject obj in scene.objects.Values)
	{
		SpriteText label = obj.GetComponent<SpriteText>();
		UIScrollList list = obj.GetComponent<UIScrollList>();
		string state = label != null ? ": " + label.Text
			: list != null ? " at " + list.GetItem(list.ScrolledTo).gameObject.name
			: obj.active ? " shown" : " hidden";
		string old;
		if (print && (!shown.TryGetValue(obj.name, out old) || old != state)) Console.WriteLine("  " + obj.name + state);
		shown[obj.name] = state;
	}
	PopupScreen popup = scene.popup;
	if (print && popup.gameObject.active)
		Console.WriteLine("  [" + popup.label.Text + "] " + (popup.btnOK.active ? "OK" : "YES NO"));
}
