/*
 * Static values any script can read or change: a player-dead flag, four counters, a name and a
 * list of names, starting at false, zero or empty.
 */
using UnityEngine;
using System.Collections.Generic;

public static class LevelObjectsController
{
	public static bool isPlayerDead = false;
	public static int mCars = 0;
	public static int mHits = 0;
	public static int mPeople = 0;
	public static int mAnimals = 0;
	public static string mName = string.Empty;
	
	public static List<string> Names = new List<string>();

}
