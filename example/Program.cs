/*
 * Reads input lines from standard input and drives a small simulated scene with them, printing the
 * scene's state after each line. Each line first sets the camera yaw, the two hand accelerations
 * and both index triggers through Scene.Input, then Scene.Run advances the given number of frames.
 * Scene builds every object and sends Start once; after that, each frame it sends Update, moves
 * the character along its agent, fires trigger entries and sends OnAnimatorIK. The scripts share
 * the static Time.deltaTime, Camera.main and OVRInput tables, so the constructor sets all of them
 * before any Start runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.AI;
using VRM;

// Each input line is "frames yaw left right triggers"; after running it, one line of state is printed.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scene scene = new Scene();
string line;
while ((line = Console.ReadLine()) != null)
{
	// Empty entries are dropped, so repeated spaces don't shift the fields; only the exact word
	// "1" turns the triggers on.
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	scene.Input(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]), words[4] == "1");
	scene.Run(int.Parse(words[0]));
	Console.WriteLine(scene);
}

// Does the engine's part: lays out the scene, runs the scripts, moves the agent and fires the triggers.
public class Scene
{
	public GameObject player = new GameObject { tag = "Player" }, eye = new(), chara = new(), zone = new();
	public AudioSource sound = new GameObject().AddComponent<AudioSource>();
	public Animator animator;
	public NavMeshAgent agent;
	public NigeruController controller;
	static readonly Vector3 Head = new(0, 1.6f, 0);
	bool inZone, inCatch;
	float soundTime;

	public Scene()
	{
		// At 0.1 seconds per frame, ten frames make one second of scene time.
		Time.deltaTime = 0.1f;
		player.AddComponent<Collider>();
		player.AddComponent<PlayerMove>().CenterCamera = eye;
		eye.transform.position = Head;
		Camera.main = eye.AddComponent<Camera>();
		chara.transform.position = new(0, 0, 10);
		animator = chara.AddComponent<Animator>();
		agent = chara.AddComponent<NavMeshAgent>();
		chara.AddComponent<VRMBlendShapeProxy>();
		controller = chara.AddComponent<NigeruController>();
		controller.minSpeed = 1;
		controller.maxSpeed = 2;
		controller.PlayerObj = player;
		controller.SoundObj = sound.gameObject;
		controller.nearSound = "near";
		controller.atariSound = "atari";
		controller.target = new[] { Point(0, 15), Point(5, 20), Point(-5, 20) };
		chara.AddComponent<Mesen>();
		zone.transform.position = new(0, 0, 5);
		NigeruTrigger trigger = zone.AddComponent<NigeruTrigger>();
		trigger.nigeVoice = "nige";
		trigger.SoundObj = sound.gameObject;
		trigger.nigeChara = chara;
		// The input tables are static and outlive any earlier Scene, so they are cleared here
		// before the scripts' Start reads them.
		Input(0, 0, 0, false);
		// Start reaches the player first, then the character's components in the order they were
		// added, then the zone.
		player.SendMessage("Start");
		chara.SendMessage("Start");
		zone.SendMessage("Start");
	}

	static Transform Point(float x, float z) => new Transform { position = new(x, 0, z) };

	public float Surprised => chara.GetComponent<VRMBlendShapeProxy>().values.GetValueOrDefault("SURPRISED");

	public void Input(float yaw, float left, float right, bool triggers)
	{
		eye.transform.rotation = Quaternion.Euler(0, yaw, 0);
		OVRInput.acceleration[OVRInput.Controller.LTouch] = new(left, 0, 0);
		OVRInput.acceleration[OVRInput.Controller.RTouch] = new(right, 0, 0);
		OVRInput.held[OVRInput.RawButton.LIndexTrigger] = OVRInput.held[OVRInput.RawButton.RIndexTrigger] = triggers;
	}

	public void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			player.SendMessage("Update");
			// The eye is moved after the player's Update, so the character's Update and
			// OnAnimatorIK see the camera at the player's new position, 1.6 above it.
			eye.transform.position = player.transform.position + Head;
			chara.SendMessage("Update");
			zone.SendMessage("Update");
			float left = agent.remainingDistance;
			if (!agent.isStopped && left > 0)
				chara.transform.position += (agent.destination - chara.transform.position) * (Math.Min(agent.speed * Time.deltaTime, left) / left);
			// Entries are checked after the move, so a character stepping onto the player counts
			// in the same frame.
			Enter(zone, 1.5f, ref inZone);
			Enter(chara, 1, ref inCatch);
			chara.SendMessage("OnAnimatorIK", 0);
			// A sound counts as playing for one second of frame time, about ten frames, and then
			// ends.
			if (sound.isPlaying && (soundTime += Time.deltaTime) >= 1)
			{
				sound.isPlaying = false;
				soundTime = 0;
			}
		}
	}

	// Sends OnTriggerEnter on the frame the player comes within the trigger's radius.
	void Enter(GameObject trigger, float radius, ref bool inside)
	{
		// Only the frame that goes from outside to inside sends the message; staying inside sends
		// nothing.
		bool wasInside = inside;
		inside = Vector3.Distance(player.transform.position, trigger.transform.position) < radius;
		if (inside && !wasInside)
			trigger.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
	}

	public override string ToString() =>
		$"player {player.transform.position} chara {chara.transform.position} dest {agent.destination} speed {agent.speed:F2} " +
		$"stopped {agent.isStopped} anim {animator.state} SURPRISED {Surprised} clip {sound.played?.name} look {animator.lookAtPosition}";
}
