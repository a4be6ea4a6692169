// Stand-in for the publisher's analytics service (AnalyticsManager): each event is logged with its
// arguments instead of being sent, as there is no analytics server here.
using UnityEngine;

namespace AnalyticsManager
{
	public class AnalyticsManager
	{
		public static class EventManager
		{
			static void Send (string name, params object[] args)
			{
				Debug.Log ("[analytics] " + name + "(" + string.Join (", ", args) + ")");
			}

			public static void LevelLose (string level, string mode) { Send ("LevelLose", level, mode); }
			public static void LevelWin (string level, string mode) { Send ("LevelWin", level, mode); }
			public static void StartLevel (string level, string mode) { Send ("StartLevel", level, mode); }
			public static void GameOver (string mode) { Send ("GameOver", mode); }
			public static void ButtonClick (string button) { Send ("ButtonClick", button); }
			public static void LootConsume (string item, int amount, string description) { Send ("LootConsume", item, amount, description); }
			public static void InappShopButtonClick () { Send ("InappShopButtonClick"); }
			public static void InappItemButtonClick (string item, string id) { Send ("InappItemButtonClick", item, id); }
		}
	}
}
