using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds in code the house scene that the level scripts expect, with the parents,
/// children and fields that the editor's scene holds. Shared by the example and the tests.
/// </summary>
public class HouseScene
{
	public readonly GameObject m_GameManager, m_StartPopUp, m_Hud, m_Controls, m_Player, m_TableCover;
	public readonly inAppPurchaseController m_Choice;
	public readonly LevelManager m_LevelManager;
	public readonly PlayerMovement m_Movement;
	public readonly BoxCollider m_PlayerCollider;
	public readonly Button[] m_PickUpButtons = new Button[3];
	public readonly GameObject[] m_Starts = new GameObject[11], m_Objects = new GameObject[11], m_Specifics = new GameObject[11];

	public HouseScene()
	{
		m_GameManager = Make("GameManager", null);
		m_Choice = m_GameManager.AddComponent<inAppPurchaseController>();
		m_GameManager.AddComponent<AudioSource>();
		m_StartPopUp = Make("StartPopUp", null, false);
		m_GameManager.AddComponent<GameManagerMaster>().m_StartPopUp = m_StartPopUp;
		m_Choice.FirstChoice = m_Player = Make("Player", null);
		m_Choice.SecondChoice = Make("SecondPlayer", null);
		m_Choice.ThirdChoice = Make("ThirdPlayer", null);
		m_Choice.PlayerCam = Make("PlayerCam", null);
		m_Choice.PlayerCam.AddComponent<VehicleCamera>();
		m_Choice.buttonsForFC = Make("ButtonsForFC", null, false);
		m_Choice.buttonsForSC = Make("ButtonsForSC", null, false);
		m_Choice.buttonsForTC = Make("ButtonsForTC", null, false);

		GameObject levels = Make("LevelManager", null);
		m_LevelManager = levels.AddComponent<LevelManager>();
		m_LevelManager.m_GameManager = m_GameManager;
		m_LevelManager.m_CFPP = m_Controls = Make("CFPP", null);
		m_LevelManager.m_SecondaryHud = m_Hud = Make("SecondaryHud", null);
		m_LevelManager.m_StartText = Make("StartText", m_Hud).AddComponent<Text>();
		m_LevelManager.m_InsText = Make("InsText", m_Hud).AddComponent<Text>();
		m_LevelManager.SuccessAudio = new AudioClip();
		m_LevelManager.SuccessParticles = Make("SuccessParticles", null, false);
		m_LevelManager.m_l6tableCover = m_TableCover = Make("TableCover", null);
		for (int level = 1; level <= 10; level++) {
			m_Starts[level] = Make("StartPoint" + level, null);
			m_Starts[level].transform.position = new Vector3(level, 0, 2 * level);
			m_Objects[level] = Make("Objects" + level, levels, false);
			m_Specifics[level] = Make("Specifics" + level, levels, false);
			// Children 0 to 4, the odd ones hidden; child 1 is the next step, holding a target with its
			// item, and the goal (the fire of levels 5 and 10, the washed cloth of level 6).
			for (int child = 0; child < 5; child++) {
				Make("Step" + child, m_Specifics[level], child % 2 == 0);
			}
			Make("TargetItem", Make("Target", m_Specifics[level].transform.GetChild(1).gameObject));
			Make("Goal", m_Specifics[level].transform.GetChild(1).gameObject);
			SetLevelField("m_l" + level + "playerPosition", m_Starts[level]);
			SetLevelField("m_l" + level + "Objects", m_Objects[level]);
			SetLevelField("m_l" + level + "Specifics", m_Specifics[level]);
		}

		m_Player.tag = "Player";
		m_PlayerCollider = m_Player.AddComponent<BoxCollider>();
		m_Player.AddComponent<Rigidbody>();
		m_Player.AddComponent<Animator>();
		m_Movement = m_Player.AddComponent<PlayerMovement>();
		m_Movement.levelManager = m_LevelManager;
		for (int choice = 0; choice < 3; choice++) {
			m_PickUpButtons[choice] = Make("PickUpButton" + choice, m_Controls, false).AddComponent<Button>();
		}
		m_Movement.m_PickUpButton = m_PickUpButtons[0].gameObject;
		m_Movement.m_MakeItemButton = Make("MakeItemButton", m_Controls, false);
		m_Movement.m_Book = Make("HeldBook", m_Player, false);
		m_Movement.m_Pan = Make("HeldPan", m_Player, false);
		m_Movement.m_Bowl = Make("HeldBowl", m_Player, false);
		m_Movement.m_Knife = Make("HeldKnife", m_Player, false);
		m_Movement.m_FireEx = Make("HeldFireEx", m_Player, false);
		Make("Spray", m_Movement.m_FireEx, false);
		m_Movement.m_Cloth = Make("HeldCloth", m_Player, false);
		m_Movement.m_Cheese = Make("HeldCheese", m_Player, false);
	}

	public static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject made = new GameObject(name);
		if (parent != null) {
			made.transform.SetParent(parent.transform);
		}
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// An item among the level's objects, with a marker (child 0) and a holder with its food (child 1,
	/// child 0).
	/// </summary>
	public GameObject Item(string name, int level)
	{
		GameObject item = Make(name, m_Objects[level]);
		Make("Marker", item);
		Make("Food", Make("Holder", item), false);
		return item;
	}

	/// <summary>A pickItem trigger for the item; its child 0 marks the spot.</summary>
	public pickItem Zone(GameObject item, Vector3 spot)
	{
		GameObject zone = Make(item.name + "Zone", item.transform.parent.gameObject);
		Make("Spot", zone).transform.position = spot;
		pickItem trigger = zone.AddComponent<pickItem>();
		trigger.item = item;
		trigger.pickup = m_PickUpButtons;
		trigger.m_Animation = 1;
		return trigger;
	}

	// The inspector sets the level fields by name; their capitals differ from level to level.
	void SetLevelField(string name, GameObject value)
	{
		typeof(LevelManager).GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(m_LevelManager, value);
	}
}
