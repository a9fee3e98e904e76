// Plays the engine's part: builds the scene, runs it and lands the player's hits.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Starts from an empty engine and puts the player at the origin and the ninja on the Z axis at
	/// the given distance, both unturned. Awake runs inside each AddComponent, so the ninja's
	/// fields below are set only after its Awake; Start comes at the first Engine.Step.
	/// </summary>
	public static EnemyNinjaBehaviour Scene(bool isPatrol, float distance){
		Engine.Clear();
		new GameObject("Camera").AddComponent<SmoothFollow>().target = new GameObject("Player") { tag = "Player" }.transform;
		new GameObject("GameManager").AddComponent<GameManager>().ninjaCount = 1;
		new GameObject("CamTarget");
		// Four units along X from CamTarget, and unturned, so a camera that follows it eases its X
		// toward 4.
		new GameObject("CamTargetNew").transform.position = new Vector3(4, 0, 0);
		new GameObject("getHit").AddComponent<AudioSource>();
		GameObject go = new GameObject("Ninja");
		go.transform.position = new Vector3(0, 0, distance);
		go.AddComponent<CapsuleCollider>();
		EnemyNinjaBehaviour ninja = go.AddComponent<EnemyNinjaBehaviour>();
		ninja.isPatrol = isPatrol;
		ninja.moveSpeed = 2;
		ninja.rotationSpeed = 5;
		ninja.maxdistanceAway = 2;
		ninja.lookRange = 20;
		ninja.followRange = 15;
		ninja.coolDown = 1;
		ninja.anim = go.AddComponent<Animator>();
		ninja.enemyHealthSlider = go.AddComponent<Slider>();
		ninja.blood = new GameObject("Blood");
		return ninja;
	}

	// steps the engine, then tells the ninja's state
	public static string Run(EnemyNinjaBehaviour ninja, int steps){
		// At 0.02 s a step, 50 steps are one second of game time.
		for (int step = 0; step < steps; step++)
			Engine.Step();
		GameManager manager = GameObject.Find("GameManager").GetComponent<GameManager>();
		// Distance is measured to the origin, where the player stands; F1 gives one decimal, for
		// example 10.0.
		return $"distance {Vector3.Distance(ninja.transform.position, new Vector3()):F1} anim {ninja.anim.state} health {ninja.enemyHealthSlider.value} blood {ninja.blood.activeSelf} camera {GameObject.Find("Camera").GetComponent<SmoothFollow>().target.gameObject.name} ninjaCount {manager.ninjaCount} countN {manager.countN} gone {GameObject.Find("Ninja") == null}";
	}

	// patrol|guard DISTANCE [DAMAGE...]
	public static void Main(string[] args){
		EnemyNinjaBehaviour ninja = Scene(args[0] == "patrol", float.Parse(args[1]));
		// With the args patrol 3 40 60, Length is 4, so hits of 40 and 60 land in seconds 3 and 4,
		// and the loop runs on to second 16.
		for (int second = 1; second <= args.Length + 12; second++){
			// a hit a second from the third, while the collider takes hits
			if (second >= 3 && second <= args.Length && ninja.gameObject.GetComponent<CapsuleCollider>().enabled)
				ninja.gameObject.SendMessage("ApplyDamage", int.Parse(args[second - 1]));
			Console.WriteLine(second + "s " + Run(ninja, 50));
		}
	}
}
