// The start: does the host's part of Unity for the mission scene, fed typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

MissionScene.Register();
string line;
while ((line = Console.ReadLine()) != null)
{
	// Dropping empty entries lets extra spaces between words pass; a blank line yields no words
	// and is skipped.
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0)
		continue;
	// The target is looked up once for every command. Find returns only active objects, so a
	// hidden object counts as absent.
	GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
	switch (w[0])
	{
		case "set" when w.Length == 3:
			// For example, "set tutorial 1" stores the int 1, while "set RateUs yes" stores a
			// string.
			if (int.TryParse(w[2], out int number))
				PlayerPrefs.SetInt(w[1], number);
			else
				PlayerPrefs.SetString(w[1], w[2]);
			break;
		case "load" when w.Length == 2:
			SceneManager.LoadScene(w[1]);
			break;
		// The invariant culture makes "2.1" parse under any locale; an unparsable number fails the
		// guard and falls through to "unknown command".
		case "wait" when w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
			Engine.Run(seconds);
			break;
		case "send" when w.Length is 3 or 4:
			if (target)
				target.SendMessage(w[2], w.Length == 4 ? w[3] : null);
			else
				Console.WriteLine("no active object " + w[1]);
			break;
		case "enter" when w.Length == 3:
			GameObject other = GameObject.Find(w[2]);
			// Fires only if the target's collider is enabled, so a trigger that was switched off
			// after arriving ignores further entries.
			if (target && target.GetComponent<Collider>().enabled && other)
				target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
			else
				Console.WriteLine("no trigger " + w[1] + " for " + w[2]);
			break;
		case "kill" when w.Length == 1:
			// Counts as one enemy killed.
			Constant.killEnemy++;
			break;
		case "show" when w.Length == 1:
			GameObject label = GameObject.Find("TimeLabel");
			Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", timeScale " + Time.timeScale
				+ ", time " + (label ? label.GetComponent<UnityEngine.UI.Text>().text : "-")
				+ ", CurrentLevel " + PlayerPrefs.GetInt(Constant._CurrentLevel) + ", LevelCompleted " + PlayerPrefs.GetInt(Constant._LevelCompleted)
				+ ", tutorial " + PlayerPrefs.GetInt("tutorial"));
			Console.WriteLine("active: " + string.Join(" ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name)));
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
	}
}
