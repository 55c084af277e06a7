// Stand-in for Steamworks.NET, which can't be had here: the game id that SteamAchievment and
// SaveProgress make from the app id and keep in a field.
namespace Steamworks
{
	public struct CGameID
	{
		public ulong m_GameID;

		public CGameID(AppId_t appId)
		{
			m_GameID = appId.m_AppId;
		}
	}
}
