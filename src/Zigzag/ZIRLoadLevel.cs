/*
 * Handles scene navigation, URL opening and sharing. Share starts a coroutine that reads the high
 * score, copies an icon out of the Android package into persistent storage, and then passes that
 * file and a message containing the score to the native share intent.
 */
using System.Collections;
using System.IO;
using UnityEngine;

namespace Zigzag
{
	public class ZIRLoadLevel : MonoBehaviour
	{
		public void LoadURL(string urlName) {
			Application.OpenURL(urlName);
		}

		public void LoadLevel(string levelName)
		{
			Application.LoadLevel(levelName);
		}

		public void RestartLevel()
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
		
		public void Share() {
			StartCoroutine(HandleShare());	
		}
		
		private IEnumerator HandleShare() {
			
			//find highScore
			int highscore = GameObject.Find("GameController").GetComponent<ZIRGameController>().highScore;
			
			//grab icon from android assets, which we know is there
			string url = "jar:file://" + Application.dataPath + "!/assets/" + "icon2" + ".xxx" ;
			WWW www = new WWW(url);
	        yield return www;
			
			//save out to temp files for platform
			string path = Application.persistentDataPath + "/icon.png";
			File.WriteAllBytes(path, www.bytes);
			
			//share
			EtceteraAndroid.shareWithNativeShareIntent("Check out 'Crashy Cars' Game #crashycars - can you beat my high score: " + highscore + ". Crazy car crashing fun! http://share.example/game", "Check out 'Crashy Cars' Game", "Check out 'Crashy Cars' Game", path);
		}
	}
}
