// The host example: does Unity's part of starting the game (screen, data folder, the scenes' root objects,
// the frame loop and the touches) and reads typed commands from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scene builders: the root objects and inspector values of the game's two scenes, which are not written.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene("GameScene", BuildGameScene);
		EngineHost.RegisterScene("CharacterSelectScene", BuildCharacterSelectScene);
	}

	public static void BuildGameScene()
	{
		BuildCamera();
		GameObject canvas = BuildCanvas();
		UIChild(canvas, "TopAnchor");
		GameObject floor = new GameObject("Floor");
		floor.AddComponent<MeshRenderer>();
		floor.AddComponent<BoxCollider>();
		floor.transform.localScale = new Vector3(100f, 0.01f, 100f);
		// Boxes are 1 unit wide, so the widest centre-to-centre gap is 1 + 3 + 1 = 5 = JumpForce (a full charge).
		GameMap map = new GameObject("GameMap").AddComponent<GameMap>();
		map.MinExtendsDistance = 1f;
		map.MaxExtendsDistance = 3f;
		map.ScoreExtendsDistance = 1f;
		new GameObject("GameScene").AddComponent<GameScene>();
	}

	public static void BuildCharacterSelectScene()
	{
		BuildCamera();
		BuildCanvas();
		new GameObject("ScrollRoot").AddComponent<ScrollRoot>();
		new GameObject("CharacterSelectScene").AddComponent<CharacterSelectScene>();
	}

	/// <summary>An orthographic camera looking down on the ground at an angle, boxes going right (+x) and left (+z).</summary>
	static void BuildCamera()
	{
		GameObject go = new GameObject("Main Camera");
		go.tag = "MainCamera";
		Camera camera = go.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 5f;
		go.transform.position = new Vector3(-8f, 10f, -8f);
		go.transform.rotation = Quaternion.Euler(40f, 45f, 0f);
	}

	/// <summary>The Canvas with its TouchEvent, the full-screen area that takes the touches.</summary>
	static GameObject BuildCanvas()
	{
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<RectTransform>();
		canvas.AddComponent<Canvas>();
		UIChild(canvas, "TouchEvent");
		return canvas;
	}

	static GameObject UIChild(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		go.transform.SetParent(parent.transform, false);
		return go;
	}
}

/// <summary>
/// Starts the game and runs typed commands: wait S, tap NAME, hold NAME S, drag NAME DX, key NAME, screen.
/// </summary>
public static class Host
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "data");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0)
			{
				Console.WriteLine("> " + line.Trim());
				try
				{
					Execute(line);
				}
				catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
				{
					Console.WriteLine("commands: wait S, tap NAME, hold NAME S, drag NAME DX, key NAME, screen");
				}
			}
		}
	}

	/// <summary>The screen, the data folder and the scenes; then GameScene is loaded and a frame run.</summary>
	public static void Start(string dataFolder)
	{
		string data = Path.GetFullPath(dataFolder);
		EngineHost.SetScreen(720, 1280);
		EngineHost.SetFolders(data, Path.Combine(data, "StreamingAssets"));
		Scenes.Register();
		SceneManager.LoadScene("GameScene");
		EngineHost.Frame();
	}

	/// <summary>Runs one typed command, e.g. "hold TouchEvent 0.9".</summary>
	public static void Execute(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		bool found = true;
		switch (w[0])
		{
			case "wait":
				EngineHost.Run(Number(w[1]));
				break;
			case "tap":
				found = EngineHost.PointerDown(w[1]) | EngineHost.PointerUp(w[1]) | EngineHost.Click(w[1]);
				EngineHost.Frame();
				break;
			case "hold":
				found = EngineHost.PointerDown(w[1]);
				EngineHost.Run(Number(w[2]));
				found |= EngineHost.PointerUp(w[1]);
				EngineHost.Frame();
				break;
			case "drag":
				found = EngineHost.Drag(w[1], Number(w[2]));
				break;
			case "key":
				EngineHost.KeyUp((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				EngineHost.Frame();
				break;
			case "screen":
				Console.Write(Describe());
				break;
			default:
				throw new ArgumentException(w[0]);
		}
		if (!found)
		{
			Console.WriteLine("no active object " + w[1] + " takes that");
		}
	}

	/// <summary>The active UI under Canvas, then the boxes, the player and the score texts in the world.</summary>
	public static string Describe()
	{
		StringBuilder sb = new StringBuilder();
		GameObject canvas = GameObject.Find("Canvas");
		if (canvas)
		{
			DescribeUI(sb, canvas.transform, "");
		}
		foreach (GameObject go in EngineHost.SceneObjects)
		{
			if (!go.activeInHierarchy)
			{
				continue;
			}
			TextMesh text = go.GetComponent<TextMesh>();
			if (go.GetComponent<GameMapObject>() || go.GetComponent<Player>() || text)
			{
				Animator animator = go.GetComponent<Animator>();
				sb.Append(go.name).Append(" at ").Append(Vec(go.transform.position));
				if (animator)
				{
					sb.Append(" state ").Append(animator.PlayingState ?? "-");
				}
				if (text)
				{
					sb.Append(" text \"").Append(text.text).Append('"');
				}
				sb.AppendLine();
			}
		}
		return sb.ToString();
	}

	static void DescribeUI(StringBuilder sb, Transform t, string indent)
	{
		sb.Append(indent).Append(t.name);
		Text text = t.GetComponent<Text>();
		Image image = t.GetComponent<Image>();
		CanvasGroup group = t.GetComponent<CanvasGroup>();
		if (text)
		{
			sb.Append(" text \"").Append(text.text).Append('"');
		}
		if (image)
		{
			sb.Append(" image ").Append(image.sprite ? image.sprite.name : "-").Append(" alpha ").Append(Num(image.color.a)).Append(" fill ").Append(Num(image.fillAmount));
		}
		if (group)
		{
			sb.Append(" group alpha ").Append(Num(group.alpha));
		}
		sb.AppendLine();
		for (int i = 0; i < t.childCount; i++)
		{
			if (t.GetChild(i).gameObject.activeSelf)
			{
				DescribeUI(sb, t.GetChild(i), indent + "  ");
			}
		}
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static string Num(float f)
	{
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static string Vec(Vector3 v)
	{
		return "(" + Num(v.x) + ", " + Num(v.y) + ", " + Num(v.z) + ")";
	}
}
