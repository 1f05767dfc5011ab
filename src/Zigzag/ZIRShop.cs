using UnityEngine;

namespace Zigzag
{
	//Gives the player coins, kept in PlayerPrefs
	public class ZIRShop : MonoBehaviour
	{
		//Coins given for watching a rewarded video
		public int rewardedVideoCoins;

		//Called by Ads when the rewarded video has been watched
		public void RewardedVideoComplete()
		{
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + rewardedVideoCoins);
			PlayerPrefs.Save();
			Debug.Log("ZIRShop coins: " + PlayerPrefs.GetInt("Coins"));
		}
	}
}
