using System;
using UnityEngine;
using Utiltiy;

/// <summary>
/// Plays level one as the engine and the player would: the level menu's choice, the scene, frames, the
/// player entering the book's trigger and pressing the pick-up button.
/// </summary>
public static class Program
{
	const float FRAME = 0.1f;

	public static int Main()
	{
		// The level menu sets the level before the game scene loads; gameplay.count keeps its 0.
		LevelState.CurrentLevel = 1;
		HouseScene scene = new HouseScene();
		GameObject book = scene.Item("Book1", 1);
		pickItem shelf = scene.Zone(book, book.transform.position);
		shelf.pickupItem = true;

		Host.Run(1, FRAME);
		Console.WriteLine("Task: " + scene.m_LevelManager.m_StartText.text);
		Console.WriteLine("Instruction: " + scene.m_LevelManager.m_InsText.text);
		Console.WriteLine("Player at " + scene.m_Player.transform.position + ", start pop-up shown: " + scene.m_StartPopUp.activeInHierarchy);

		// Physics reports the player entering the book's trigger.
		shelf.gameObject.SendMessage("OnTriggerEnter", scene.m_PlayerCollider);
		Console.WriteLine("Pick-up button shown: " + scene.m_PickUpButtons[gameplay.count].gameObject.activeInHierarchy);
		scene.m_Movement.PickUpItem();
		Host.Run(10, FRAME);
		Console.WriteLine("Book in hand: " + scene.m_Movement.m_Book.activeInHierarchy + ", book on the shelf: " + book.activeInHierarchy);
		Console.WriteLine("Controls shown: " + scene.m_Controls.activeInHierarchy);

		Host.Run(30, FRAME);
		Console.WriteLine("Level cleared: " + LevelState.levelCleared());
		return LevelState.levelCleared() ? 0 : 1;
	}
}
