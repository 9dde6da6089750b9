/*
 * Runs the level scripts on the full HouseScene. Level sets LevelState.CurrentLevel, builds the
 * scene and runs one frame, so the chosen level's start has happened before any test step. PickUp
 * and Place drive a pickItem zone and PlayerMovement.PickUpItem as the player would. The
 * AssertLevelStep and AssertClearedAfterSuccess helpers check a level's next step and its delayed
 * clear. Waits are bracketed around their deadlines, as in 1.9 and then 0.2 seconds.
 */
using UnityEngine;
using Utiltiy;
using Xunit;
using static HouseScene;

/// <summary>Jobs 1 to 7 and 20: a level's start, its tasks, its goal and the tutorial pause.</summary>
public class LevelTests : SceneTest
{
	HouseScene m_Scene;

	/// <summary>
	/// The level is set before the scene and its first frame, as the level menu does before the
	/// game scene loads.
	/// </summary>
	void Level(int level)
	{
		LevelState.CurrentLevel = level;
		m_Scene = new HouseScene();
		Host.Run(1, FRAME);
	}

	/// <summary>
	/// The zone sits at the item itself. Button 0 is the one expected, since gameplay.count stays
	/// 0. The item is still shown three frames after the press and gone after six, so the hand-over
	/// lands between those frames.
	/// </summary>
	void PickUp(GameObject item)
	{
		pickItem zone = m_Scene.Zone(item, item.transform.position);
		zone.pickupItem = true;
		Enter(zone, m_Scene.m_Player);
		Assert.True(m_Scene.m_PickUpButtons[0].gameObject.activeInHierarchy);
		m_Scene.m_Movement.PickUpItem();
		Host.Run(3, FRAME);
		Assert.True(item.activeInHierarchy);
		Host.Run(3, FRAME);
		Assert.False(item.activeInHierarchy);
	}

	/// <summary>
	/// The zone's Spot child is at the given spot. The tests then expect the placed item to be
	/// moved exactly there.
	/// </summary>
	void Place(GameObject item, Vector3 spot)
	{
		pickItem zone = m_Scene.Zone(item, spot);
		zone.placeItem = true;
		Enter(zone, m_Scene.m_Player);
		m_Scene.m_Movement.PickUpItem();
	}

	/// <summary>
	/// HouseScene makes the even steps active and the odd ones hidden, so seeing child 0 hidden and
	/// child 1 shown means the level moved to its next step.
	/// </summary>
	void AssertLevelStep(int level)
	{
		Assert.False(m_Scene.m_Specifics[level].transform.GetChild(0).gameObject.activeInHierarchy);
		Assert.True(m_Scene.m_Specifics[level].transform.GetChild(1).gameObject.activeInHierarchy);
	}

	/// <summary>
	/// Controls are expected to be hidden and the clear to be delayed: not cleared right away,
	/// cleared after 3.1 more seconds.
	/// </summary>
	void AssertClearedAfterSuccess()
	{
		Assert.False(m_Scene.m_Controls.activeInHierarchy);
		Assert.False(LevelState.levelCleared());
		Seconds(3.1f);
		Assert.True(LevelState.levelCleared());
	}

	[Theory]
	[InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)]
	[InlineData(6)] [InlineData(7)] [InlineData(8)] [InlineData(9)] [InlineData(10)]
	public void StartBeginsTheChosenLevel(int level)
	{
		Level(level);
		// HouseScene puts level n's start at (n, 0, 2n), so level 3 expects the player at (3, 0,
		// 6).
		Assert.Equal(m_Scene.m_Starts[level].transform.position, m_Scene.m_Player.transform.position);
		for (int other = 1; other <= 10; other++) {
			Assert.Equal(other == level, m_Scene.m_Objects[other].activeInHierarchy);
			Assert.Equal(other == level, m_Scene.m_Specifics[other].activeInHierarchy);
		}
		Assert.NotEmpty(m_Scene.m_LevelManager.m_StartText.text);
		Assert.NotEmpty(m_Scene.m_LevelManager.m_InsText.text);
		Assert.True(m_Scene.m_StartPopUp.activeInHierarchy);
		// Level 6 is the only level expected to hide the table cover.
		Assert.Equal(level != 6, m_Scene.m_TableCover.activeInHierarchy);
	}

	[Fact]
	public void FetchingTheBookClearsLevelOne()
	{
		Level(1);
		GameObject book = m_Scene.Item("Book1", 1);
		PickUp(book);
		Assert.True(m_Scene.m_Movement.m_Book.activeInHierarchy);
		Assert.False(m_Scene.m_Hud.activeInHierarchy);
		// The SuccessParticles prefab is made inactive, and Find skips inactive objects, so only a
		// spawned copy, named with "(Clone)", can be found.
		Assert.NotNull(GameObject.Find("SuccessParticles(Clone)"));
		Assert.Same(m_Scene.m_LevelManager.SuccessAudio, m_Scene.m_GameManager.GetComponent<AudioSource>().m_Played);
		// The level is not cleared 2.8 seconds after the pick-up but is by 5.9, once the helper's
		// 3.1 seconds have passed.
		Seconds(2.8f);
		AssertClearedAfterSuccess();
	}

	[Fact]
	public void CookingOnTheOvenShowsTheNoodlesAndClearsTheLevel()
	{
		Level(2);
		GameObject pan = m_Scene.Item("Pan", 2);
		PickUp(pan);
		Assert.True(m_Scene.m_Movement.m_Pan.activeInHierarchy);
		AssertLevelStep(2);
		Place(pan, new Vector3(4, 1, 6));
		Assert.True(pan.activeInHierarchy);
		Assert.False(m_Scene.m_Movement.m_Pan.activeInHierarchy);
		Assert.Equal(new Vector3(4, 1, 6), pan.transform.position);
		Seconds(1.9f);
		Assert.False(m_Scene.m_Movement.m_MakeItemButton.activeInHierarchy);
		Seconds(0.2f);
		// The make-item button appears between 1.9 and 2.1 seconds after the pan is placed.
		Assert.True(m_Scene.m_Movement.m_MakeItemButton.activeInHierarchy);
		m_Scene.m_Movement.MakeItem();
		// HouseScene.Item gives each item its holder as child 1, with the food as the holder's
		// child 0.
		GameObject noodles = pan.transform.GetChild(1).GetChild(0).gameObject;
		Host.Run(7, FRAME);
		Assert.False(noodles.activeInHierarchy);
		Host.Run(3, FRAME);
		Assert.True(noodles.activeInHierarchy);
		AssertClearedAfterSuccess();
	}

	[Fact]
	public void DeliveringTheBowlClearsTheLevelOnPlacing()
	{
		Level(3);
		GameObject bowl = m_Scene.Item("Bowl", 3);
		PickUp(bowl);
		AssertLevelStep(3);
		Place(bowl, new Vector3(7, 0, 1));
		// Child 0 of an Item is its marker, expected hidden once the bowl is delivered.
		Assert.False(bowl.transform.GetChild(0).gameObject.activeInHierarchy);
		Assert.Equal(new Vector3(7, 0, 1), bowl.transform.position);
		AssertClearedAfterSuccess();
	}

	[Fact]
	public void TheSprayPutsOutTheFire()
	{
		Level(5);
		PickUp(m_Scene.Item("fireex", 5));
		AssertLevelStep(5);
		GameObject fire = m_Scene.m_LevelManager.getFire();
		// The fire is child 1's child 1 of level 5's Specifics, the "Goal" object HouseScene makes
		// beside the target.
		Assert.Same(m_Scene.m_Specifics[5].transform.GetChild(1).GetChild(1).gameObject, fire);
		fire.transform.position = new Vector3(5, 0, 12);
		pickItem hose = m_Scene.Zone(fire, fire.transform.position);
		hose.throwParticles = true;
		Enter(hose, m_Scene.m_Player);
		m_Scene.m_Movement.PickUpItem();
		Transform spray = m_Scene.m_Movement.m_FireEx.transform.GetChild(0);
		Assert.True(spray.gameObject.activeInHierarchy);
		// The spray's own position stays at the origin, since in this stub a child does not follow
		// its parent. Looking at (5, 0, 12), a length of 13, it should face (5/13, 0, 12/13).
		AssertFacing(new Vector3(5f / 13, 0, 12f / 13), spray);
		Seconds(2.9f);
		Assert.True(fire.activeInHierarchy);
		Seconds(0.2f);
		Assert.False(fire.activeInHierarchy);
		Assert.False(spray.gameObject.activeInHierarchy);
		AssertClearedAfterSuccess();
	}

	[Fact]
	public void TheClothWashedInTheWasherClearsLevelSix()
	{
		Level(6);
		Transform specifics = m_Scene.m_Specifics[6].transform;
		GameObject washed = specifics.GetChild(1).GetChild(1).gameObject;
		// HouseScene makes the goal active, so the washed cloth is hidden first to see the washing
		// show it.
		washed.SetActive(false);
		GameObject cloth = m_Scene.Item("dirtycloth", 6);
		PickUp(cloth);
		Assert.False(specifics.GetChild(4).gameObject.activeInHierarchy);
		Assert.True(specifics.GetChild(3).gameObject.activeInHierarchy);
		AssertLevelStep(6);
		Assert.True(m_Scene.m_Movement.m_Cloth.activeInHierarchy);
		Place(cloth, new Vector3(2, 0, 2));
		Assert.True(washed.activeInHierarchy);
		// Child 1's child 0's child 0 is the "TargetItem" under the "Target" that HouseScene
		// makes, expected hidden after washing.
		Assert.False(specifics.GetChild(1).GetChild(0).GetChild(0).gameObject.activeInHierarchy);
		Assert.False(m_Scene.m_Movement.m_Cloth.activeInHierarchy);
		Seconds(1.9f);
		Assert.True(m_Scene.m_Controls.activeInHierarchy);
		Seconds(0.2f);
		AssertClearedAfterSuccess();
	}

	TriggerLevelEnd Goal(TriggerLevelEnd.CallType callType, TriggerLevelEnd.DetectionBase detectionBase)
	{
		// The goal is a child of the LevelManager object, with an "Arrow" child as its particles.
		// One frame runs its Start before the test enters it.
		TriggerLevelEnd goal = Make("Goal", m_Scene.m_LevelManager.gameObject).AddComponent<TriggerLevelEnd>();
		goal.callType = callType;
		goal.detectionBase = detectionBase;
		goal.particles = Make("Arrow", goal.gameObject);
		Host.Run(1, FRAME);
		return goal;
	}

	[Fact]
	public void AGoalByTagFreezesTheBodyOfTheColliderThatEnters()
	{
		Level(2);
		TriggerLevelEnd goal = Goal(TriggerLevelEnd.CallType.LEVEL_END, TriggerLevelEnd.DetectionBase.TAG);
		// The tagged collider is a child without a Rigidbody, while the body is on the player. The
		// expected freeze shows the goal looking up from the collider to a parent's body.
		GameObject feet = Make("Feet", m_Scene.m_Player);
		feet.tag = "Player";
		feet.AddComponent<BoxCollider>();
		Enter(goal, feet);
		Assert.Equal(RigidbodyConstraints.FreezeAll, m_Scene.m_Player.GetComponent<Rigidbody>().constraints);
		Assert.False(goal.particles.activeInHierarchy);
		Assert.False(LevelState.isArrowNeeded());
		AssertClearedAfterSuccess();
	}

	[Fact]
	public void AGoalByLayerTakesLayerTenAndNotTheTag()
	{
		Level(2);
		TriggerLevelEnd goal = Goal(TriggerLevelEnd.CallType.LEVEL_END, TriggerLevelEnd.DetectionBase.LAYER);
		// The walker, on layer 0, is expected to be ignored: the controls stay shown.
		Enter(goal, m_Walker);
		Assert.True(m_Scene.m_Controls.activeInHierarchy);
		GameObject bike = Make("Bike", null);
		bike.layer = 10;
		bike.AddComponent<BoxCollider>();
		Rigidbody body = bike.AddComponent<Rigidbody>();
		Enter(goal, bike);
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
		AssertClearedAfterSuccess();
	}

	[Fact]
	public void ALevelManagerGoalGivesTheLevelStep()
	{
		Level(4);
		TriggerLevelEnd goal = Goal(TriggerLevelEnd.CallType.LEVEL_MANAGER, TriggerLevelEnd.DetectionBase.TAG);
		Enter(goal, m_Scene.m_Player);
		// A LEVEL_MANAGER goal is expected to move the level to its next step and leave the
		// controls on, without clearing the level.
		AssertLevelStep(4);
		Assert.True(m_Scene.m_Controls.activeInHierarchy);
	}

	[Fact]
	public void TheTutorialPausesTheGame()
	{
		Level(1);
		// The host scales each frame's deltaTime by timeScale, so with 0 no timed wait advances
		// until the scale is set again.
		m_Scene.m_LevelManager.Tutorial();
		Assert.Equal(0.0f, Time.timeScale);
		Assert.False(m_Scene.m_Controls.activeInHierarchy);
	}
}
