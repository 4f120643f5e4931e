// Stand-in for the SmartLevelsMap plug-in: the level map raises an event when a level button is
// selected; completing a level keeps its best stars and raises an event that the next is reached.
using System;
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
	public class LevelReachedEventArgs : EventArgs
	{
		public int Number { get; private set; }
		public LevelReachedEventArgs(int number) { Number = number; }
	}

	public class LevelsMap : MonoBehaviour
	{
		public static event EventHandler<LevelReachedEventArgs> LevelSelected;
		public static event EventHandler<LevelReachedEventArgs> LevelReached;

		/// <summary>What the level button of that number does.</summary>
		public void SelectLevel(int number)
		{
			if (LevelSelected != null) LevelSelected(this, new LevelReachedEventArgs(number));
		}

		public static void CompleteLevel(int number, int starsCount)
		{
			if (starsCount > GetStarsCount(number)) PlayerPrefs.SetInt("Level" + number + "StarsCount", starsCount);
			PlayerPrefs.Save();
			if (LevelReached != null) LevelReached(null, new LevelReachedEventArgs(number + 1));
		}

		public static int GetStarsCount(int number) { return PlayerPrefs.GetInt("Level" + number + "StarsCount", 0); }
	}
}
