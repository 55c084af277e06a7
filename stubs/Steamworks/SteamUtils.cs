// Stand-in for Steamworks.NET, which can't be had here: the id of the running app, for a Steam
// that isn't there. Only what SteamAchievment and SaveProgress call.
namespace Steamworks
{
	public static class SteamUtils
	{
		// No Steam client runs, so there is no app: the id is 0.
		public static AppId_t GetAppID()
		{
			return new AppId_t(0);
		}
	}
}
