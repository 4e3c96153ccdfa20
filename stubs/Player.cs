// Stand-in for the Unity player, the program's start. It builds the two levels in code as the
// editor would, calls Start on every component and draws, waits out the calls put off with Invoke
// (drawing after each), then runs one frame a line of standard input:
// `click X Y` (a tap at screen pixel X,Y), `type TEXT` (keys typed) or an empty line. Each frame
// runs OnGUI with that input, then again to repaint, which prints what is drawn. Optional
// arguments WIDTH HEIGHT set the screen size (1280x800 by default).
using System;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Player
{
	/// The order of main_menu's flags array: alphabetical, index 0 to 9.
	static string[] flag_names = { "aus", "bel", "bra", "chi", "eng", "ger", "ire", "sco", "thi", "wal" };

	public static void Main(string[] args){
		Screen.width = args.Length == 2 ? int.Parse(args[0]) : 1280;
		Screen.height = args.Length == 2 ? int.Parse(args[1]) : 800;
		Application.quit = false;
		Load("Menu");
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			string[] words = line.Split(' ', 2);
			if(words[0] == "click")
			{
				string[] xy = words[1].Split(' ');
				GUI.click = new Vector3(int.Parse(xy[0]), int.Parse(xy[1]), 0);
			}
			else if(words[0] == "type")
				GUI.typed = words.Length > 1 ? words[1] : "";
			Frame(false);
			GUI.click = null;
			GUI.typed = "";
			Frame(true);
			if(Application.level_asked != null)
				Load(Application.level_asked);
		}
	}

	static void Load(string level){
		Application.level_asked = null;
		GameObject.scene.Clear();
		GameObject root = new GameObject(level);
		root.AddComponent<AudioSource>();
		if(level == "Menu")
		{
			Fill(root.AddComponent<main_menu>());
			Fill(root.AddComponent<Exit_Controller>());
			new GameObject("ads") { tag = "ads" }.AddComponent<Ad_Controller>();
		}
		else
			Fill(root.AddComponent<muyic>());
		foreach(GameObject g in GameObject.scene.ToArray())
			g.SendMessage("Start");
		Frame(true);
		// Time passes only here: each call put off by Invoke runs when due, then the level draws again.
		while(MonoBehaviour.invoked.Count > 0)
		{
			var call = MonoBehaviour.invoked.OrderBy(c => c.due).First();
			MonoBehaviour.invoked.Remove(call);
			TimeSpan left = call.due - DateTime.Now;
			Thread.Sleep(left > TimeSpan.Zero ? left : TimeSpan.Zero);
			call.target.GetType().GetMethod(call.method).Invoke(call.target, null);
			Frame(true);
		}
	}

	/// Blank placeholders, named after their fields, for the textures, styles and clips.
	static void Fill(Component c){
		foreach(var f in c.GetType().GetFields())
		{
			if(f.FieldType == typeof(Texture[]))
				f.SetValue(c, flag_names.Select(n => new Texture { name = n }).ToArray());
			else if(f.FieldType == typeof(Texture) || f.FieldType == typeof(GUIStyle) || f.FieldType == typeof(AudioClip))
			{
				var o = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				o.name = f.Name;
				if(f.Name == "lod")
				{
					((Texture)o).width = 200;
					((Texture)o).height = 100;
				}
				f.SetValue(c, o);
			}
		}
	}

	/// OnGUI on every component, from a reset GUI.matrix, as the engine calls it.
	static void Frame(bool repaint){
		GUI.repaint = repaint;
		foreach(GameObject g in GameObject.scene.ToArray())
			foreach(Component c in g.components.ToArray())
			{
				GUI.matrix = Matrix4x4.identity;
				c.GetType().GetMethod("OnGUI")?.Invoke(c, null);
			}
	}
}
