/*
 * Tests the door, room, lawn and passenger scripts on small objects built for each test rather
 * than on the whole HouseScene. Each test sets the fields a script reads, runs one frame so the
 * host calls Awake and Start, then feeds trigger entries with Enter and moves time with Seconds.
 * It asserts on which objects are active, the door animator's bools, positions and texts. Each
 * timed step is checked on both sides of its deadline, such as 4.9 and then 0.2 more seconds
 * around a five-second close.
 */
using UnityEngine;
using UnityEngine.UI;
using Utiltiy;
using Xunit;
using static HouseScene;

/// <summary>Jobs 9 to 13: the doors and their rooms, the lawn and the passenger.</summary>
public class HouseTests : SceneTest
{
	// The parent holds the animator and a solid collider; child 0 is the inside trigger, then "Outside".
	readonly GameObject m_Door = Make("Door", null);

	/// <summary>
	/// xUnit builds a new instance for every test, so each test gets its own door. Its children are
	/// made in this order, so GetChild(0) is "Inside" and FindChild("Outside") is the second child,
	/// and both are trigger colliders.
	/// </summary>
	public HouseTests()
	{
		m_Door.AddComponent<Animator>();
		m_Door.AddComponent<BoxCollider>();
		Make("Inside", m_Door).AddComponent<BoxCollider>().isTrigger = true;
		Make("Outside", m_Door).AddComponent<BoxCollider>().isTrigger = true;
	}

	/// <summary>
	/// The script goes on the named child, so it shares that child's trigger collider; the first
	/// test reads the collider back through the script's GetComponent. An unknown side name gives
	/// null from FindChild and throws here.
	/// </summary>
	T Side<T>(string side) where T : Component, new()
	{
		return m_Door.transform.FindChild(side).gameObject.AddComponent<T>();
	}

	/// <summary>
	/// A parameter that was never set reads false, so a door that has not opened yet reports
	/// closed.
	/// </summary>
	bool Open(string parameter)
	{
		return m_Door.GetComponent<Animator>().GetBool(parameter);
	}

	/// <summary>
	/// The room starts inactive with a disabled DoubleCheck inside it. The host wakes no script on
	/// an inactive object and starts only enabled ones, so the check does nothing until something
	/// enables it.
	/// </summary>
	static GameObject Room(string name)
	{
		GameObject room = Make(name, null, false);
		DoubleCheck check = Make("DoubleCheck", room).AddComponent<DoubleCheck>();
		check.RoomItems = room;
		check.enabled = false;
		return room;
	}

	[Fact]
	public void AnOuterDoorShowsTheRoomUntilItsCheckRunsOut()
	{
		GameObject room = Room("Room");
		DoorOpenOutside opener = Side<DoorOpenOutside>("Outside");
		opener.RoomItems = room;
		// One frame first, so Awake and Start have run before any trigger is entered.
		Host.Run(1, FRAME);
		Enter(opener, m_Walker);
		Assert.True(Open("openDoor"));
		Assert.True(room.activeInHierarchy);
		Assert.False(m_Door.transform.GetChild(0).gameObject.activeInHierarchy);
		// The door is expected to stay open at 4.9 seconds and close by 5.1, when the inside
		// trigger comes back and the outer collider is still enabled.
		Seconds(4.9f);
		Assert.True(Open("openDoor"));
		Seconds(0.2f);
		Assert.False(Open("openDoor"));
		Assert.True(m_Door.transform.GetChild(0).gameObject.activeInHierarchy);
		Assert.True(opener.GetComponent<BoxCollider>().enabled);
		// Summed time: 5.1 + 4.6 = 9.7 seconds with the room shown, then 10.2 with it hidden, so
		// the room's check hides it at about ten seconds.
		Seconds(4.6f);
		Assert.True(room.activeInHierarchy);
		Seconds(0.5f);
		Assert.False(room.activeInHierarchy);
	}

	[Fact]
	public void EnteringInTimeEndsTheCheckAndGoingInHidesTheRoomLater()
	{
		GameObject room = Room("Room");
		Side<DoorOpenOutside>("Outside").RoomItems = room;
		DoorOpenInside inside = Side<DoorOpenInside>("Inside");
		inside.RoomItems = room;
		Host.Run(1, FRAME);
		Enter(m_Door.transform.FindChild("Outside"), m_Walker);
		// Entering the check three seconds in, before it runs out, is expected to disable it, and
		// 9 more seconds (12 in all) then leave the room shown.
		Seconds(3);
		DoubleCheck check = room.transform.FindChild("DoubleCheck").GetComponent<DoubleCheck>();
		Enter(check, m_Walker);
		Assert.False(check.enabled);
		Seconds(9);
		Assert.True(room.activeInHierarchy);
		Enter(inside, m_Walker);
		Assert.True(Open("inside"));
		Assert.False(m_Door.transform.FindChild("Outside").gameObject.activeInHierarchy);
		Seconds(4.9f);
		Assert.True(room.activeInHierarchy);
		Seconds(0.2f);
		Assert.False(room.activeInHierarchy);
		Assert.False(Open("inside"));
		Assert.True(m_Door.transform.FindChild("Outside").gameObject.activeInHierarchy);
		// This time nobody enters the check, so the room is expected to be hidden within 10.2
		// seconds of entering.
		Enter(m_Door.transform.FindChild("Outside"), m_Walker);
		Seconds(10.2f);
		Assert.False(room.activeInHierarchy);
	}

	[Fact]
	public void InnerDoorsSwapTheChecksAndHideTheRoomLeft()
	{
		GameObject hall = Make("Hall", null), room = Room("Room");
		GameObject check = Make("Check", null, false), innerCheck = Make("InnerCheck", null);
		InnerDoorOpenOutside opener = Side<InnerDoorOpenOutside>("Outside");
		InnerDoorOpenInside closer = Side<InnerDoorOpenInside>("Inside");
		// The two sides share both checks and swap the rooms: the opener leaves the hall for the
		// room, and the closer leaves the room for the hall.
		opener.dCheck = closer.dCheck = check;
		opener.innerDCheck = closer.innerDCheck = innerCheck;
		opener.previousRoomItems = closer.nextRoomItems = hall;
		opener.nextRoomItems = closer.previousRoomItems = room;
		Host.Run(1, FRAME);
		Enter(opener, m_Walker);
		Assert.True(check.activeInHierarchy);
		Assert.False(innerCheck.activeInHierarchy);
		Assert.True(room.activeInHierarchy);
		Seconds(4.9f);
		Assert.True(hall.activeInHierarchy);
		Seconds(0.2f);
		Assert.False(hall.activeInHierarchy);
		// Going back reverses the first entry: the checks swap, the hall returns at once, and the
		// room is hidden by 5.1 seconds.
		Enter(closer, m_Walker);
		Assert.False(check.activeInHierarchy);
		Assert.True(innerCheck.activeInHierarchy);
		Assert.True(hall.activeInHierarchy);
		Seconds(5.1f);
		Assert.False(room.activeInHierarchy);
	}

	[Fact]
	public void ASwitchedOffRoomHidesUnlessThePlayerComesBack()
	{
		GameObject room = Make("Room", null);
		OutterDoubleCheck check = Make("OutterDoubleCheck", null).AddComponent<OutterDoubleCheck>();
		check.RoomItems = room;
		Host.Run(1, FRAME);
		// With nobody coming back, the room is expected to hide between 5.9 and 6.1 seconds. After
		// the second switch-off, entering at 3 seconds keeps it shown at 7.
		check.SwitchOffRoom();
		Seconds(5.9f);
		Assert.True(room.activeInHierarchy);
		Seconds(0.2f);
		Assert.False(room.activeInHierarchy);
		check.SwitchOffRoom();
		Seconds(3);
		Enter(check, m_Walker);
		Assert.True(room.activeInHierarchy);
		Seconds(4);
		Assert.True(room.activeInHierarchy);
	}

	/// <summary>
	/// Both portals share the kitchen, lawn and black screen. The "Landing" child's position is
	/// where the walker is expected to land.
	/// </summary>
	static EnterLawn Portal(string name, GameObject kitchen, GameObject lawn, Image black, Vector3 landing)
	{
		EnterLawn portal = Make(name, null).AddComponent<EnterLawn>();
		portal.kitchen = kitchen;
		portal.lawn = lawn;
		portal.blackScreen = black;
		Make("Landing", portal.gameObject).transform.position = landing;
		return portal;
	}

	[Fact]
	public void ThePortalsSwapHouseAndLawnBehindABlackScreen()
	{
		GameObject kitchen = Make("Kitchen", null), lawn = Make("Lawn", null, false);
		Image black = Make("BlackScreen", null, false).AddComponent<Image>();
		EnterLawn toLawn = Portal("EnterLawn", kitchen, lawn, black, new Vector3(0, 0, 30));
		EnterLawn toHouse = Portal("EnterHouse", kitchen, lawn, black, new Vector3(0, 0, 5));
		Host.Run(1, FRAME);
		Enter(toLawn, m_Walker);
		Assert.False(kitchen.activeInHierarchy);
		Assert.True(lawn.activeInHierarchy);
		Assert.Equal(new Vector3(0, 0, 30), m_Walker.transform.position);
		Assert.True(black.gameObject.activeInHierarchy);
		// The black screen is expected to stay up for about three seconds (shown at 2.9, gone at
		// 3.1) and to end faded to alpha 0. Entering the house then resets the alpha to 1.
		Seconds(2.9f);
		Assert.True(black.gameObject.activeInHierarchy);
		Seconds(0.2f);
		Assert.False(black.gameObject.activeInHierarchy);
		Assert.Equal(0.0f, black.m_Alpha);
		Enter(toHouse, m_Walker);
		Assert.True(kitchen.activeInHierarchy);
		Assert.False(lawn.activeInHierarchy);
		Assert.Equal(new Vector3(0, 0, 5), m_Walker.transform.position);
		Assert.Equal(1.0f, black.m_Alpha);
	}

	[Fact]
	public void ACarTakesThePassengerAndARiderOnFootIsSentBack()
	{
		TakePassenger stop = Make("PassengerStop", null).AddComponent<TakePassenger>();
		stop.gameObject.AddComponent<BoxCollider>();
		stop.particles = Make("Particles", null);
		stop.helpingMale = Make("HelpingMale", null);
		stop.endPosition = Make("EndPosition", null, false);
		stop.endPosition.transform.position = new Vector3(9, 0, 3);
		stop.startCanvas = Make("StartCanvas", null, false);
		stop.BlackPanel = Make("BlackPanel", null, false);
		stop.male = Make("Male", null, false);
		stop.startText = stop.startCanvas.AddComponent<Text>();
		stop.blackScreen = stop.BlackPanel.AddComponent<Image>();
		Host.Run(1, FRAME);
		// The walker is on layer 10, which the layer-based goal in LevelTests accepts, yet the
		// stop still refuses it. Only the car with the PlayerCar tag is taken.
		m_Walker.layer = 10;
		Enter(stop, m_Walker);
		Assert.Equal("Come with a bike or Car", stop.startText.text);
		Assert.True(stop.startCanvas.activeInHierarchy);
		Assert.True(stop.helpingMale.activeInHierarchy);
		GameObject car = Make("Car", null);
		car.tag = "PlayerCar";
		car.AddComponent<BoxCollider>();
		Enter(stop, car);
		Assert.False(stop.helpingMale.activeInHierarchy);
		Assert.True(stop.male.activeInHierarchy);
		Assert.True(stop.endPosition.activeInHierarchy);
		// The stop is expected to publish the end position, (9, 0, 3), as LevelState.pointer, and
		// to hide itself.
		Assert.Equal(new Vector3(9, 0, 3), LevelState.pointer);
		Assert.False(stop.gameObject.activeInHierarchy);
	}
}
