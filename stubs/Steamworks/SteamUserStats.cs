// Stand-in for Steamworks.NET, which can't be had here: the achievements of a Steam user who
// isn't there, kept in memory. It is no licence check and checks nothing; every call succeeds.
// Only the members the game's scripts (SteamAchievment, SaveProgress) and the tests call.
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamUserStats
	{
		// Achievement name -> achieved. A name never set reads as not achieved.
		static readonly Dictionary<string, bool> achievements = new Dictionary<string, bool>();

		public static bool SetAchievement(string name)
		{
			achievements[name] = true;
			return true;
		}

		// Lets a test read which achievements the game set.
		public static bool GetAchievement(string name, out bool achieved)
		{
			achievements.TryGetValue(name, out achieved);
			return true;
		}

		// There is no server to send the achievements to; they stay as set.
		public static bool StoreStats()
		{
			return true;
		}

		// Stand-in only: forgets every achievement, so that each test starts from none.
		public static void Reset()
		{
			achievements.Clear();
		}
	}
}
