/*
 * Tests the player-side behaviours of the house scene. Each test builds objects on a new scene,
 * sets input axes or the shared gameplay.count, steps the host and checks animator values, active
 * flags, materials, velocities and transforms. The base constructor supplies a walker tagged
 * "Player" with a collider and resets the shared game state. In the first test the three phases
 * run in order, so later facing checks depend on the turn left by the first run.
 */
using System;
using UnityEngine;
using Xunit;
using static HouseScene;

/// <summary>Jobs 8, 14 to 19: walking, the friend and the pet, the chosen player, look and dog, the orbit.</summary>
public class PlayerTests : SceneTest
{
	[Fact]
	public void PastHalfStickThePlayerTurnsAndRootMotionDrivesTheBody()
	{
		Animator animator = m_Walker.AddComponent<Animator>();
		Rigidbody body = m_Walker.AddComponent<Rigidbody>();
		m_Walker.AddComponent<PlayerController>().m_Speed = 2;
		body.velocity = new Vector3(0, -3, 0);
		animator.deltaPosition = new Vector3(0, 0, 0.1f);
		// The stick's length is sqrt(0.8² + 0.6²) = 1, and its horizontal part is past half.
		CFInput.SetAxis("Horizontal", 0.8f);
		CFInput.SetAxis("Vertical", 0.6f);
		Host.Run(1, 0.5f);
		Assert.Equal(0.6f, animator.GetFloat("Vertical"), 3);
		// Horizontal holds the stick angle atan2(0.8, 0.6), about 0.927 radians.
		Assert.Equal(Math.Atan2(0.8, 0.6), animator.GetFloat("Horizontal"), 3);
		Assert.Equal(-3.0f, body.velocity.y, 3);
		// The rigidbody keeps its fall speed of -3, and 0.4 equals the 0.1 step over the 0.5 s
		// frame scaled by m_Speed 2.
		Assert.Equal(0.4f, body.velocity.z, 3);
		// 45 degrees a second for half a second.
		Vector3 turned = new Vector3((float)Math.Sin(Math.PI / 8), 0, (float)Math.Cos(Math.PI / 8));
		AssertFacing(turned, m_Walker.transform);

		// At 0.4 the horizontal axis is no longer past half, so Horizontal drops to zero and the
		// facing stays as before.
		CFInput.SetAxis("Horizontal", 0.4f);
		Host.Run(1, 0.5f);
		Assert.Equal(0.0f, animator.GetFloat("Horizontal"));
		AssertFacing(turned, m_Walker.transform);

		CFInput.SetAxis("Horizontal", -1);
		// With time stopped, even a full left stick neither turns the walker nor overwrites the
		// velocity.
		Time.timeScale = 0;
		body.velocity = new Vector3(1, 2, 3);
		Host.Run(1, 0.5f);
		Assert.Equal(new Vector3(1, 2, 3), body.velocity);
		AssertFacing(turned, m_Walker.transform);
	}

	[Fact]
	public void TheFriendStopsWalkingNearHerStoppingPoint()
	{
		FriendController friend = m_Walker.AddComponent<FriendController>();
		Animator animator = m_Walker.AddComponent<Animator>();
		friend.m_StoppingPoint = Make("StoppingPoint", null);
		// Walking at 1.5 from the origin but stopped at 0.9 puts the stopping distance between the
		// two.
		m_Walker.transform.position = new Vector3(0, 0, 1.5f);
		Host.Run(1, FRAME);
		Assert.True(animator.GetBool("walk"));
		m_Walker.transform.position = new Vector3(0, 0, 0.9f);
		Host.Run(1, FRAME);
		Assert.False(animator.GetBool("walk"));
	}

	[Fact]
	public void ThePetEats()
	{
		PetController pet = m_Walker.AddComponent<PetController>();
		Animator animator = m_Walker.AddComponent<Animator>();
		// One frame runs first so the pet's setup happens before Eating is called.
		Host.Run(1, FRAME);
		pet.Eating();
		Assert.True(animator.GetBool("eating"));
	}

	[Fact]
	public void OnlyTheChosenPlayerIsShownFollowedAndGiven()
	{
		// A count of 2 picks the third choice, so the first player and the second choice are
		// hidden.
		gameplay.count = 2;
		HouseScene scene = new HouseScene();
		GameObject third = scene.m_Choice.ThirdChoice;
		third.transform.position = new Vector3(4, 0, 0);
		Host.Run(1, FRAME);
		Assert.False(scene.m_Player.activeInHierarchy);
		Assert.False(scene.m_Choice.SecondChoice.activeInHierarchy);
		Assert.True(third.activeInHierarchy);
		Assert.True(scene.m_Choice.buttonsForTC.activeInHierarchy);
		Assert.False(scene.m_Choice.buttonsForFC.activeInHierarchy);
		Assert.Same(third, scene.m_Choice.getCurrentChoice());
		Assert.Same(third.transform, scene.m_Choice.PlayerCam.GetComponent<VehicleCamera>().target);
		AssertFacing(new Vector3(1, 0, 0), scene.m_Choice.PlayerCam.transform);
	}

	[Fact]
	public void ACountOutOfRangeShowsTheFirstPlayer()
	{
		// A count of 3 is past the last choice, so the first player and its buttons are shown.
		gameplay.count = 3;
		HouseScene scene = new HouseScene();
		Host.Run(1, FRAME);
		Assert.True(scene.m_Player.activeInHierarchy);
		Assert.False(scene.m_Choice.SecondChoice.activeInHierarchy);
		Assert.False(scene.m_Choice.ThirdChoice.activeInHierarchy);
		Assert.True(scene.m_Choice.buttonsForFC.activeInHierarchy);
	}

	[Fact]
	public void TheChosenLookIsWorn()
	{
		// A count of 1 selects the second material.
		gameplay.count = 1;
		InAppSinglePlayerController look = m_Walker.AddComponent<InAppSinglePlayerController>();
		Renderer renderer = m_Walker.AddComponent<Renderer>();
		look.firstChoice = new Material();
		look.SecondChoice = new Material();
		look.ThirdChoice = new Material();
		Host.Run(1, FRAME);
		Assert.Same(look.SecondChoice, renderer.material);
	}

	[Fact]
	public void OnlyTheChosenDogIsShownAndTimeRunsAgain()
	{
		gameplay.count = 1;
		dogsactive dogs = Make("Dogs", null).AddComponent<dogsactive>();
		// Dog1 starts inactive and the others active, so the chosen index alone decides what is
		// shown.
		dogs.germanshepherds = new[] { Make("Dog0", null), Make("Dog1", null, false), Make("Dog2", null) };
		Time.timeScale = 0;
		Host.Run(1, FRAME);
		Assert.Equal(1.0f, Time.timeScale);
		Assert.False(dogs.germanshepherds[0].activeInHierarchy);
		Assert.True(dogs.germanshepherds[1].activeInHierarchy);
		Assert.False(dogs.germanshepherds[2].activeInHierarchy);
	}

	[Fact]
	public void TheOrbitTurnsAboutThePlayerEachFrame()
	{
		RotateAroundObject orbit = Make("Camera", null).AddComponent<RotateAroundObject>();
		orbit.player = m_Walker.transform;
		orbit.axis = new Vector3(0, 1, 0);
		// The full 90 degrees is applied each 0.1 s frame: the offset (1,0,0) about y becomes
		// (0,0,-1), giving (2,0,-1), and then (-1,0,0), giving (1,0,0).
		orbit.angle = 90;
		m_Walker.transform.position = new Vector3(2, 0, 0);
		orbit.transform.position = new Vector3(3, 0, 0);
		Host.Run(1, FRAME);
		Assert.Equal(2.0f, orbit.transform.position.x, 3);
		Assert.Equal(-1.0f, orbit.transform.position.z, 3);
		Host.Run(1, FRAME);
		Assert.Equal(1.0f, orbit.transform.position.x, 3);
		Assert.Equal(0.0f, orbit.transform.position.z, 3);
	}
}
