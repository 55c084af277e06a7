/*
 * When SteamOff.SteamActive is set, caches the Steam app id on start, and CallAch unlocks and then
 * stores the achievement named NameAch.
 */
using UnityEngine;
using Steamworks;

public class SteamAchievment : MonoBehaviour {

	public CGameID m_GameID;
	public AppId_t appID;
	public string NameAch;

	void Start () {
	

		if (SteamOff.SteamActive) {
			appID = SteamUtils.GetAppID ();
			m_GameID = new CGameID (SteamUtils.GetAppID ());

		}
	}

	public void CallAch(){
		if (SteamOff.SteamActive) {
			print ("Achievement : " + NameAch);
			SteamUserStats.SetAchievement (NameAch);
			SteamUserStats.StoreStats ();
		}

	}

}
