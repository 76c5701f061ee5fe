// The example's part of the engine and no more: it builds the game's two scenes as the engine would from
// its scene files, with placeholder clips and art, and holds the input that each line names. Not the engine.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public const float frame = 1 / 60f;

	// Registers the two scenes and loads the title.
	public static void Start()
	{
		Engine.levels["title"] = () => Engine.Add(new GameObject("title").AddComponent<Splash>().gameObject);
		Engine.levels["level01"] = Level01;
		Engine.Reset();
		Engine.Load("title");
	}

	static void Level01()
	{
		var player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<CharacterController>();
		player.AddComponent<Player>();
		player.AddComponent<stickMoveOne>();
		player.AddComponent<Mover>();
		Clips(player, ("idle", 1), ("run", 1), ("hack", 1.5f));
		player.AddComponent<AxeSwung>();
		player.AddComponent<AudioSource>();
		player.AddComponent<flamethrowerFireScript>().flameThrowerPrefabGoesHere = new GameObject("flame");
		var axe = new GameObject("axe") { tag = "axe" };
		axe.AddComponent<BoxCollider>();
		axe.AddComponent<AxeCollision>();
		axe.transform.parent = player.transform;
		axe.transform.position = new Vector3(0, 0, 1);
		Engine.Add(player);

		var follow = Place(new GameObject("camera"), 10, 10, 0).AddComponent<CameraFollow>();
		follow.thingToFollow = player.transform;
		follow.height = 10;
		follow.xOffset = 10;
		follow.springiness = 30;
		follow.TurnOnFollow();

		var hud = Place(new GameObject("HUD"), 0, 0, 0).AddComponent<GUIScript>();
		hud.rootCrownIcon = new Texture2D();
		hud.dropGUIHere = new GUISkin();

		// The prefabs stay out of the scene.
		var ring = new GameObject("ring");
		ring.AddComponent<selectCircleScript>();
		var death = new GameObject("vine death");
		death.AddComponent<vineDeathScript>();
		var vine = new GameObject("kudzu") { tag = "kudzu" };
		vine.AddComponent<Vine>().vineDeathPrefab = death;
		Clips(vine, ("corn emerge", 1), ("corn loop", 2), ("corn kudzu dies", 1));
		vine.AddComponent<AudioSource>();
		vine.AddComponent<BoxCollider>();
		vine.AddComponent<vineCollision>().swirlGoesHere = ring;

		Place(new GameObject("Farmer"), 0, 0, -5).AddComponent<BoxCollider>();
		var markers = Enumerable.Range(1, 5).Select(i => Place(new GameObject("vine" + i), 0, 0, 5 * i).transform).ToArray();
		foreach (var marker in markers.Take(4))
			UnityEngine.Object.Instantiate(vine, marker.position, marker.rotation);
		var sprout = Place(new GameObject("sprouter"), 0, 0, 0).AddComponent<SproutVines>();
		sprout.vinePrefab = vine;
		(sprout.vine1, sprout.vine2, sprout.vine3, sprout.vine4, sprout.vine5) = (markers[0], markers[1], markers[2], markers[3], markers[4]);

		Place(new GameObject("light"), 0, 10, 0).AddComponent<Light>().gameObject.AddComponent<Glow>();
	}

	static GameObject Place(GameObject g, float x, float y, float z)
	{
		g.transform.position = new Vector3(x, y, z);
		Engine.Add(g);
		return g;
	}

	static void Clips(GameObject g, params (string name, float length)[] clips)
	{
		var anim = g.AddComponent<Animation>();
		foreach (var (name, length) in clips)
			anim.AddClip(new AnimationClip { length = length }, name);
	}

	// Holds the inputs of one line, `<seconds> [Name[=value] ...]`, for that many seconds of fixed frames;
	// false for a blank or comment line.
	public static bool Run(string line)
	{
		var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return false;
		Input.held.Clear();
		foreach (var pair in words.Skip(1).Select(w => w.Split('=')))
			Input.held[pair[0]] = pair.Length > 1 ? float.Parse(pair[1], CultureInfo.InvariantCulture) : 1;
		for (var n = Math.Round(float.Parse(words[0], CultureInfo.InvariantCulture) / frame); n > 0; n--)
			Engine.Frame(frame);
		return true;
	}
}

// The example's stand-in for the scene's character controller: it moves the Player from the stick each
// frame, stick right to +Z and stick up to -X, as stickMoveOne turns him.
public class Mover : MonoBehaviour
{
	public float speed = 5;

	void Update() =>
		GetComponent<CharacterController>().Move(new Vector3(-Input.GetAxis("Vertical"), 0, Input.GetAxis("Horizontal")) * speed * Time.deltaTime);
}
