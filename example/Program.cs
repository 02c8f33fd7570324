// The start, doing the engine's part: it builds the scene, as the editor would, and plays typed lines.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	const float Step = 0.02f;
	static Image flash;

	public static void Build ()
	{
		// Dooms every object already in the scene, and the zero-length frame that follows removes
		// them, so Build can run again on an empty scene, as each test does.
		SceneManager.LoadScene ("Game");
		Engine.Frame (0);
		Camera.main = Place ("Camera", 0, -10).AddComponent<Camera> ();
		// A unit box at z 5 tagged Draggable; a ray from screen point (640, 360) starts at (0, 0,
		// -10), so it reaches this box at distance 15, after anything at z 0 on the same spot.
		Place ("Crosshair", 0, 5).AddComponent<Collider> ().gameObject.tag = "Draggable";
		var aim = Place ("Shooter").AddComponent<Movecrosshair> ();
		aim.gameObject.AddComponent<AudioSource> ();
		(aim.deathSplash, aim.deathSmoke) = (Prefab<RemoveAnimation> ("DeathSplash"), Prefab<RemoveAnimation> ("DeathSmoke"));
		(aim.pointClip, aim.deathClip) = (new AudioClip { name = "point" }, new AudioClip { name = "death" });
		aim.damageImage = flash = Place ("DamageImage").AddComponent<Image> ();
		Place ("Spawner", -6).AddComponent<Spawner> ().enemies = new[] { Character ("Zombie", "zombie", 0), Character ("Civilian", "civilian", 0) };
		// A trigger 1 by 10 by 4 at x 7; with a unit walker box the sizes add to 2 in x, so they
		// overlap once the walker's x reaches 6.
		var edge = Place ("Edge", 7).AddComponent<Collider> ();
		(edge.size, edge.isTrigger) = (new Vector3 (1, 10, 4), true);
		edge.gameObject.AddComponent<SpawnNewCharacter> ().c4 = Character ("Walker", "civilian", 1);
		Place ("Menu").AddComponent<StartGame> ();
		Place ("TestSpawn").AddComponent<TestSpawn> ().enemy = Prefab<Test> ("TestEnemy");
	}

	static GameObject Place (string name, float x = 0, float z = 0)
	{
		var obj = new GameObject (name);
		obj.transform.position = new (x, 0, z);
		return obj;
	}

	/// <summary>
	/// Built outside the scene, so the object takes no frames until Object.Instantiate places a
	/// clone of it.
	/// </summary>
	static GameObject Prefab<T> (string name) where T : Component, new () => new GameObject (name, false).AddComponent<T> ().gameObject;

	static GameObject Character (string name, string tag, float speed)
	{
		// A character prefab: a collider plus a mover heading +x at the given speed; both spawner
		// prefabs get speed 0.
		var walk = Prefab<Collider> (name).AddComponent<MoveCharacter> ();
		(walk.direction, walk.speed, walk.gameObject.tag) = (1, speed, tag);
		return walk.gameObject;
	}

	public static void Main ()
	{
		Build ();
		// Stops at the end of input or once Application.Quit has set hasQuit.
		for (string line; !Application.hasQuit && (line = Console.ReadLine ()) != null;) {
			Play (line);
			Console.Write (Show ());
		}
	}

	/// <summary>
	/// A status line, then one line per scene object in the order they were added.
	/// </summary>
	public static string Show () => $"score {GameScore.score}, lives {Lives.lifeCount}, flash {flash.color.a:0.00}, scene {SceneManager.loadedScene}\n"
		+ string.Concat (Engine.scene.Select (o => $"  {o.name} [{o.tag}] {o.transform.position.x:0.00} {o.transform.position.y:0.00} {o.transform.position.z:0.00}\n"));

	public static void Play (string line)
	{
		var words = line.Split (' ');
		switch (words[0]) {
		case "touch":
			// Words after touch go in threes, x y phase, and all of them are touches of one frame:
			// touch 640 360 Began 900 600 Began gives two touches.
			Engine.Frame (Step, words.Skip (1).Chunk (3).Select (t => new Touch (new Vector2 (float.Parse (t[0]), float.Parse (t[1])), Enum.Parse<TouchPhase> (t[2]))).ToArray ());
			break;
		case "key":
			Engine.Frame (Step, null, Enum.Parse<KeyCode> (words[1]));
			break;
		case "wait":
			// Rounds seconds to the nearest frame count: wait 0.04 gives 2.0, running frames at 2
			// and 1, and the 0.5 threshold absorbs float error either way.
			for (var frames = float.Parse (words[1]) / Step; frames > 0.5f; frames--)
				Engine.Frame (Step);
			break;
		case "animation":
			foreach (var ending in Engine.Components ().OfType<RemoveAnimation> ())
				Engine.Send (ending, "DestroyAfeteranimation");
			Engine.Frame (Step);
			break;
		case "mode":
			// Only sets the mode; no frame runs.
			GameConstants.gameMode = int.Parse (words[1]);
			break;
		}
	}
}
