// Stand-in for the Unity engine (not Unity's code): the player loop, input, GUI, scenes, saved
// preferences and plain audio, animation and rigidbodies. Sounds, LoadLevel, OpenURL, Quit and
// logs are printed on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// The host's side: begins a game with its scene builder and runs one frame at a time with that
	/// frame's tap, key and held button.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static bool quit;
		/// <summary>What the last frame's OnGUI drew: each texture and button with its rect.</summary>
		public static readonly List<string> drawn = new List<string>();
		internal static List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(MonoBehaviour owner, IEnumerator routine, float due, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static int frame, nextLevel = -1;
		internal static float tapX, tapY;
		internal static bool tapTaken;
		internal static KeyCode key;
		internal static string button;
		static Action<int> build;

		public static void Begin(Action<int> sceneBuilder, string prefsFile)
		{
			build = sceneBuilder;
			quit = false;
			frame = 0;
			Time.time = 0;
			Time.timeScale = 1;
			PlayerPrefs.Load(prefsFile);
			Load(0);
		}

		/// <summary>Start, Update, due Invokes, coroutines, OnGUI, then due Destroys; a LoadLevel takes effect at the end.</summary>
		public static void Frame(float tapX = -1, float tapY = -1, KeyCode key = KeyCode.None, string button = null)
		{
			Engine.tapX = tapX;
			Engine.tapY = tapY;
			Engine.key = key;
			Engine.button = button;
			tapTaken = false;
			drawn.Clear();
			frame++;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Live())
				if (!script.started && Runs(script))
				{
					script.started = true;
					script.Call("Start");
				}
			Send("Update");
			foreach (var call in invokes.ToArray())
				if (Time.time >= call.due)
				{
					invokes.Remove(call);
					if (call.owner && !call.owner.Call(call.method))
						Debug.LogError("Trying to Invoke method: " + call.owner.GetType().Name + "." + call.method + " couldn't be called.");
				}
			foreach (var r in routines.ToArray())
				if (!r.owner || !r.owner.gameObject.activeSelf)
					routines.Remove(r);
				else if (frame > r.frame && Time.time >= r.due)
				{
					routines.Remove(r);
					r.owner.StartCoroutine(r.routine);
				}
			Send("OnGUI");
			foreach (var d in destroys.ToArray())
				if (Time.time >= d.due)
				{
					destroys.Remove(d);
					Object.Destroy(d.obj);
				}
			if (nextLevel >= 0)
				Load(nextLevel);
		}

		static void Send(string method)
		{
			foreach (MonoBehaviour script in Live())
				if (script.started && Runs(script))
					script.Call(method);
		}

		static MonoBehaviour[] Live()
		{
			return GameObject.all.SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();
		}

		static bool Runs(MonoBehaviour script)
		{
			return script && script.enabled && script.gameObject.activeSelf;
		}

		/// <summary>Every object goes, and the builder makes the scene of that index.</summary>
		static void Load(int level)
		{
			foreach (GameObject go in GameObject.all.ToArray())
				Object.Destroy(go);
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			nextLevel = -1;
			Application.loadedLevel = level;
			build(level);
		}

		internal static void Draw(string what, Rect r)
		{
			drawn.Add(string.Format("{0} {1:0},{2:0} {3:0}x{4:0}", what, r.x, r.y, r.width, r.height));
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get { return Engine.frameTime * timeScale; } }
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.key == key;
		}

		public static bool GetButton(string buttonName)
		{
			return Engine.button == buttonName;
		}
	}

	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel(int index)
		{
			Console.WriteLine("LoadLevel " + index);
			Engine.nextLevel = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Engine.quit = true;
		}
	}

	/// <summary>Strings kept in a file: Save writes it, the next start reads it.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string file;

		internal static void Load(string path)
		{
			file = path;
			prefs = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static string GetString(string key)
		{
			return prefs.TryGetValue(key, out string value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	/// <summary>Finds an asset by name in the Resources folder beside the program; null when none is there.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object, new()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			return Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0 ? new T { name = path } : null;
		}
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0 }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>Records what is drawn; a button is pressed when the frame's tap lies in it, the first such button taking it.</summary>
	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.Draw("texture " + image.name, position);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Button(position, image.name, style);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.Draw(("button " + style.name + " " + text).TrimEnd(), position);
			bool pressed = !Engine.tapTaken && Engine.tapX >= position.x && Engine.tapX < position.x + position.width
				&& Engine.tapY >= position.y && Engine.tapY < position.y + position.height;
			Engine.tapTaken |= pressed;
			return pressed;
		}
	}

	/// <summary>Prints each sound it plays; a disabled source plays none.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, minDistance = 1;

		public void Play()
		{
			PlayOneShot(clip, volume);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (enabled && gameObject.activeSelf)
				Console.WriteLine("sound " + clip.name);
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public string name;
		public WrapMode wrapMode;
		public int layer;
		public float length;
		internal bool playing;
		internal float startTime;
	}

	/// <summary>Plays its clips by name: Play stops the others of the same layer, and a clip that
	/// does not loop stops after its length.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states.GetValueOrDefault(name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { name = newName, length = clip.length };
		}

		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
				return false;
			if (!IsPlaying(animation))
				state.startTime = Time.time;
			foreach (AnimationState other in states.Values)
				other.playing = other.layer != state.layer && other.playing;
			return state.playing = true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void Stop(string name)
		{
			if (states.ContainsKey(name))
				states[name].playing = false;
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.playing && (state.wrapMode == WrapMode.Loop || Time.time - state.startTime < state.length);
		}

		public IEnumerator GetEnumerator()
		{
			return states.Values.GetEnumerator();
		}
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112, FreezeAll = 126
	}

	/// <summary>Plain: no gravity or forces; MovePosition moves the object at once.</summary>
	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public bool useGravity = true;
		public Vector3 position { get { return transform.position; } }

		public void MovePosition(Vector3 position)
		{
			transform.position = position;
		}
	}
}
