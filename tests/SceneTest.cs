using System;
using UnityEngine;
using Utiltiy;
using Xunit;
using static HouseScene;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a new scene on the engine stand-in. The engine's and the game's statics are shared,
/// so the tests run one at a time.
/// </summary>
public abstract class SceneTest
{
	protected const float FRAME = 0.1f;
	protected readonly GameObject m_Walker;

	protected SceneTest()
	{
		Host.NewScene();
		gameplay.count = 0;
		LevelState.CurrentLevel = 0;
		LevelState.levelUncleared();
		LevelState.makeArrowNeeded();
		m_Walker = Make("Walker", null);
		m_Walker.tag = "Player";
		m_Walker.AddComponent<BoxCollider>();
	}

	protected static void Seconds(float seconds)
	{
		Host.Run((int)Math.Round(seconds / FRAME), FRAME);
	}

	/// <summary>The object enters the trigger, as physics would report it.</summary>
	protected static void Enter(Component trigger, GameObject entering)
	{
		trigger.gameObject.SendMessage("OnTriggerEnter", entering.GetComponent<Collider>());
	}

	protected static void AssertFacing(Vector3 expected, Transform turned)
	{
		Vector3 facing = turned.rotation * Vector3.forward;
		Assert.Equal(expected.x, facing.x, 3);
		Assert.Equal(expected.y, facing.y, 3);
		Assert.Equal(expected.z, facing.z, 3);
	}
}
