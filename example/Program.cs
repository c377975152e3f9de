// The start: does the engine's part for the game's scripts. It builds the five scenes in code,
// begins at scene 0 on a 1920x1080 screen and runs frames from the commands on standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	static readonly Type[] levelScripts = { typeof(playerfire1), typeof(playerfire2), typeof(playerfire3) };
	static readonly Type[][] enemyScripts =
	{
		new[] { typeof(runningEnemyAI) },
		new[] { typeof(MarineTroopHitDownToRun) },
		new[] { typeof(standToSit) },
		new[] { typeof(PatrolBehavior), typeof(PatrolBehavior1), typeof(patrollActivator) },
		new[] { typeof(runningEnemyAI) },
	};
	/// <summary>e1 starts beyond the soldiers' activation distance of 60, the others inside it.</summary>
	static readonly Vector3[] enemyPlaces =
	{
		new Vector3(0, 0, 80), new Vector3(20, 0, 0), new Vector3(-10, 0, 10), new Vector3(10, 0, -10), new Vector3(0, 0, -30),
	};
	static GameObject player, ads;

	public static void Main()
	{
		Start("playerprefs.txt");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start(string prefsFile)
	{
		Engine.Begin(Build, prefsFile);
	}

	/// <summary>Runs one command; those that run frames then print what the last frame drew.</summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "tap":
				string[] xy = arg.Split(' ');
				Engine.Frame(float.Parse(xy[0]), float.Parse(xy[1]));
				break;
			case "key":
				Engine.Frame(key: Enum.Parse<KeyCode>(arg));
				break;
			case "fire":
				Engine.Frame(button: "Fire1");
				break;
			case "wait":
				for (int frames = Math.Max(1, (int)Math.Round(float.Parse(arg) / Engine.frameTime)); frames > 0 && !Engine.quit; frames--)
					Engine.Frame();
				break;
			case "destroy":
			case "show":
				GameObject target = GameObject.Find(arg);
				if (!target)
					Console.WriteLine("no object named " + arg);
				else if (words[0] == "show")
					Show(target);
				else
					Object.Destroy(target);
				return;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
		}
		foreach (string item in Engine.drawn)
			Console.WriteLine(item);
	}

	static void Show(GameObject go)
	{
		Console.WriteLine(go.name);
		foreach (Component c in go.GetComponents<Component>())
		{
			string line = "  " + c.GetType().Name + (c is Behaviour b ? " enabled=" + b.enabled : "");
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
			{
				object value = f.GetValue(c);
				line += " " + f.Name + "=" + (value is Object o ? (o ? o.name : "null") : value ?? "null");
			}
			Console.WriteLine(line);
		}
		Animation animation = go.GetComponent<Animation>();
		if (animation)
			foreach (AnimationState state in animation)
				if (animation.IsPlaying(state.name))
					Console.WriteLine("  playing " + state.name);
	}

	/// <summary>The scene of a build index: every scene has its ad, and the levels a Player and their enemies.</summary>
	static void Build(int level)
	{
		ads = new GameObject("admob");
		ads.AddComponent<admob_CallAdd>();
		if (level == 0)
			Skin(Script(new GameObject("GameMenu"), typeof(GameMenu)), "mySkin", "onOff", "play", "moreGames", "settings", "quit", "close", "no");
		else if (level == 1)
			Skin(Script(new GameObject("SelectLevel"), typeof(SelectLevel)), "gamelevelsSkins", "tile");
		else
		{
			player = new GameObject("Player");
			foreach (Type type in new[] { typeof(FPSController), typeof(FPSInputController), typeof(GunHanddle), typeof(GamePlay) })
				Script(player, type);
			for (int i = 0; i < (level == 2 ? 5 : 3); i++)
				Enemy(i);
			Skin(Script(player, levelScripts[level - 2]), "gameCleardSkin", "next", "retry", "menu");
		}
	}

	static void Enemy(int index)
	{
		string name = "e" + (index + 1);
		GameObject enemy = Body(name, index), model = Body(name + "Model", index), flash = Body(name + "Flash", index);
		flash.SetActive(false);
		enemy.AddComponent<Rigidbody>();
		foreach (Type type in enemyScripts[index])
		{
			MonoBehaviour script = Script(enemy, type);
			Set(script, "model", model.transform);
			Set(script, "playerForDist", player.transform);
			Set(script, "muzzleFlash", flash);
			foreach (FieldInfo f in type.GetFields())
				if (f.GetValue(script) is AnimationClip clip)
				{
					enemy.GetComponent<Animation>().AddClip(clip, clip.name);
					model.GetComponent<Animation>().AddClip(clip, clip.name);
				}
		}
	}

	static GameObject Body(string name, int index)
	{
		GameObject body = new GameObject(name);
		body.transform.position = enemyPlaces[index];
		body.AddComponent<Animation>();
		return body;
	}

	/// <summary>Adds the script with an AudioSource beside it. Its textures and clips get blank placeholders
	/// named after their fields, its GameObject fields the object of that name, and its component fields
	/// the first such component on its own object, the Player or the ad object.</summary>
	static MonoBehaviour Script(GameObject go, Type type)
	{
		if (!go.audio)
			go.AddComponent<AudioSource>();
		MonoBehaviour script = (MonoBehaviour)go.AddComponent(type);
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			if (t == typeof(Texture) || t == typeof(AudioClip) || t == typeof(AnimationClip))
			{
				Object asset = (Object)Activator.CreateInstance(t);
				asset.name = f.Name;
				f.SetValue(script, asset);
			}
			else if (t == typeof(GameObject))
				f.SetValue(script, GameObject.Find(f.Name));
			else if (typeof(Component).IsAssignableFrom(t))
				f.SetValue(script, go.GetComponent(t) ?? (player ? player.GetComponent(t) : null) ?? ads.GetComponent(t));
		}
		return script;
	}

	static void Skin(MonoBehaviour script, string field, params string[] styles)
	{
		Set(script, field, new GUISkin { name = field, customStyles = styles.Select(style => new GUIStyle { name = style }).ToArray() });
	}

	static void Set(MonoBehaviour script, string field, object value)
	{
		script.GetType().GetField(field)?.SetValue(script, value);
	}
}
