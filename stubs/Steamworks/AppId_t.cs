// Stand-in for Steamworks.NET, which can't be had here: the app id value that SteamUtils.GetAppID
// returns and SteamAchievment / SaveProgress keep in a field.
namespace Steamworks
{
	public struct AppId_t
	{
		public uint m_AppId;

		public AppId_t(uint value)
		{
			m_AppId = value;
		}
	}
}
