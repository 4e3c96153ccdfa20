// Stand-in for the Unity engine: only the members that src/ and the stand-in player call. It
// renders nothing: GUI calls print what the repaint draws, audio, ads and levels print what they do,
// and PlayerPrefs keeps its keys in PlayerPrefs.txt in the working folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public AudioSource audio { get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); } }
	}

	public class MonoBehaviour : Component
	{
		/// Calls put off by Invoke: when each is due, and what it calls; the player runs them.
		internal static List<(DateTime due, MonoBehaviour target, string method)> invoked = new List<(DateTime, MonoBehaviour, string)>();

		public void Invoke(string method, float time){ invoked.Add((DateTime.Now.AddSeconds(time), this, method)); }
	}

	public class GameObject : Object
	{
		/// The objects of the level that is loaded.
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject(string name){
			this.name = name;
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new(){
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type){
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public static GameObject FindGameObjectWithTag(string tag){
			return scene.FirstOrDefault(g => g.tag == tag);
		}

		/// Calls the public method of that name on every component that has one.
		public void SendMessage(string method){
			foreach(Component c in components.ToArray())
				c.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(c, null);
		}
	}

	public class AudioClip : Object {}

	public class AudioSource : Component
	{
		public bool loop;
		public AudioClip clip;

		public void Play(){ Console.WriteLine("audio: play " + clip?.name + (loop ? " looped" : "")); }
		public void Stop(){ Console.WriteLine("audio: stop"); }
		public void PlayOneShot(AudioClip clip){ Console.WriteLine("audio: one shot " + clip?.name); }
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class GUIStyle : Object {}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	/// Translation and scale only; rotation is not kept.
	public struct Matrix4x4
	{
		internal Vector3 t, s;
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 scale){ return new Matrix4x4 { t = pos, s = scale }; }
		internal static Matrix4x4 identity = TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class GUI
	{
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		/// This frame's input, set by the player: a tap in screen pixels, and the keys typed.
		internal static Vector3? click;
		internal static string typed = "";
		/// True in the repaint pass, which prints what is drawn and takes no input.
		internal static bool repaint;

		static void Draw(string what, Object thing, string text, Rect r){
			if(repaint)
				Console.WriteLine(FormattableString.Invariant($"{what} {thing?.name}{text} {r.x * matrix.s.x + matrix.t.x:0.#},{r.y * matrix.s.y + matrix.t.y:0.#} {r.width * matrix.s.x:0.#}x{r.height * matrix.s.y:0.#}"));
		}

		public static void DrawTexture(Rect r, Texture t){ Draw("texture", t, "", r); }
		public static void Label(Rect r, string text, GUIStyle s){ Draw("label", s, text == "" ? "" : " \"" + text + "\"", r); }

		/// True once for a tap inside the rect, mapped through matrix onto the layout.
		public static bool Button(Rect r, string text, GUIStyle s){
			Draw("button", s, text, r);
			if(repaint || click == null)
				return false;
			float x = (click.Value.x - matrix.t.x) / matrix.s.x;
			float y = (click.Value.y - matrix.t.y) / matrix.s.y;
			if(x < r.x || y < r.y || x >= r.x + r.width || y >= r.y + r.height)
				return false;
			click = null;
			return true;
		}

		/// Appends the keys typed this frame.
		public static string TextField(Rect r, string text, GUIStyle s){
			Draw("textfield", s, " \"" + text + "\"", r);
			if(!repaint)
				text += typed;
			return text;
		}
	}

	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Read(){
			return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		static void Write(string key, string value){
			Dictionary<string, string> keys = Read();
			keys[key] = value;
			File.WriteAllLines(path, keys.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key){ string v; return Read().TryGetValue(key, out v) ? int.Parse(v) : 0; }
		public static string GetString(string key, string default_value){ string v; return Read().TryGetValue(key, out v) ? v : default_value; }
		public static void SetInt(string key, int value){ Write(key, value.ToString()); }
		public static void SetString(string key, string value){ Write(key, value); }
	}

	public static class Handheld
	{
		public static void StopActivityIndicator(){}
	}

	public static class Application
	{
		/// Set by LoadLevel and Quit; the player acts on them at the end of the frame.
		internal static string level_asked;
		internal static bool quit;

		public static void OpenURL(string url){ Console.WriteLine("open url " + url); }
		public static void LoadLevel(string level){ Console.WriteLine("load level " + level); level_asked = level; }
		public static void Quit(){ Console.WriteLine("quit"); quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message){ Console.WriteLine(message); }
	}
}
