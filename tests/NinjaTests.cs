/*
 * Builds scenes with Program.Scene, steps them with Program.Run and checks the returned state
 * line. The tests cover chasing and facing, an attack that moves the camera to CamTargetNew, a
 * hit's damage and blood, and a kill that removes the ninja.
 */
using UnityEngine;
using Xunit;
using static Program;

public class NinjaTests {
	[Fact]
	public void ChaseAndFace(){
		// each starts facing away: the patrol walks away unless it turns
		Assert.StartsWith("distance 2.0 anim", Run(Scene(true, 10), 500));
		Assert.StartsWith("distance 10.0 anim S_BG_reload", Run(Scene(false, 10), 50));
	}

	[Fact]
	public void Attack(){
		var ninja = Scene(true, 1.5f);
		Assert.Contains("anim  health 100 blood False camera Player", Run(ninja, 1));
		Assert.Matches("anim [SM]_.* CamTargetNew", Run(ninja, 200));
		Assert.True(GameObject.Find("Camera").transform.position.X > 3.9f);
	}

	[Fact]
	public void Hit(){
		var ninja = Scene(false, 10);
		Run(ninja, 1);
		ninja.gameObject.SendMessage("ApplyDamage", 40);
		Assert.True(GameObject.Find("getHit").audio.isPlaying);
		Assert.Contains("anim S_Hit_from_front health 60 blood True", Run(ninja, 0));
		// Blood is still on 74 steps (1.48 s) after the hit and is off two steps later.
		Assert.Contains("blood True", Run(ninja, 74));
		Assert.Contains("blood False", Run(ninja, 2));
	}

	[Fact]
	public void Kill(){
		var ninja = Scene(true, 1.5f);
		Run(ninja, 1);
		ninja.gameObject.SendMessage("ApplyDamage", 100);
		Assert.False(ninja.gameObject.GetComponent<CapsuleCollider>().enabled);
		Assert.EndsWith("S_Die_fall_backward health 0 blood False camera CamTarget ninjaCount 0 countN 1 gone False", Run(ninja, 490));
		Assert.EndsWith("gone True", Run(ninja, 20));
	}
}
