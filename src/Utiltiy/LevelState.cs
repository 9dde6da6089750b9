using UnityEngine;

namespace Utiltiy {
	public static class LevelState {
		
		/// <summary>
		/// Cleared state is read through levelCleared and set or reset only by the two methods
		/// here.
		/// </summary>
		private static bool level = false;
		public static bool bike = false;
		public static bool vehicle = false;
		/// <summary>
		/// Level number read by PlayerMovement to pick behaviour; it has no default beyond 0 and is
		/// not range-checked here.
		/// </summary>
		public static int CurrentLevel;
		public static bool needarrow = true;
		/// <summary>
		/// Failures accumulate across levels until resetfailCounter is called; statics keep this
		/// across scene loads.
		/// </summary>
		private static int failCounter = 0;
		public static Vector3 pointer;
		public static void MakelevelCleared()
		{
			level = true;
		}
		public static void levelUncleared()
		{
			level = false;
		}
		public static bool levelCleared()
		{
			return level;
		}
		//identifies if player needs the pointer to know where to go will make arrow not needed when player sees or
		//play when they need the arrow to go somewhere
		public static bool isArrowNeeded()
		{
			return needarrow;
		}
		//make false
		public static void ArrowNotNeeded()
		{
			needarrow = false;
		}
		
		//make true
		public static void makeArrowNeeded()
		{
			needarrow = true;
		}
		public static void increasefailCounter()
		{
			failCounter++;
		}
		public static int getfailCounter()
		{
			return failCounter;
		}
		public static void resetfailCounter()
		{
			failCounter = 0;
		}
		
		
	}
}
