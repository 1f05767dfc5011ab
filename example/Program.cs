// Does the engine's part: builds the scene as the editor would and sends what the engine sends.
using Prime31;
using UnityEngine;
using Zigzag;
using Zigzag.Types;

var controller = new GameObject("GameController") { tag = "GameController" };
controller.AddComponent<AudioSource>();
controller.AddComponent<ZIRGameController>().highScore = 1234;
controller.AddComponent<Leaderboard>();
controller.AddComponent<ZIRShop>().rewardedVideoCoins = 50;
var ads = controller.AddComponent<Ads>();
ads.Shop = controller.GetComponent<ZIRShop>();
var load = controller.AddComponent<ZIRLoadLevel>();
// The tag matches the touch function's targetTag below.
var player = new GameObject("Car") { tag = "Player" }.AddComponent<Collider>();
var block = new GameObject("Police").AddComponent<ZIRBlock>();
block.gameObject.AddComponent<Animation>();
block.touchFunctions = new[] { new TouchFunction { targetTag = "Player", functionName = "ReportAchievement", functionParameter = "Police" } };
block.removeAfterTouches = 2;
(block.hitAnimation, block.soundHit) = (new AnimationClip { name = "Hit" }, new AudioClip { name = "Crash" });
block.deathEffect = new GameObject("Explosion").transform;
var light = new GameObject("Siren").AddComponent<Renderer>();
var flashing = light.gameObject.AddComponent<FlashingLights>();
(flashing.Delay, flashing.FlashTime) = (1, 0.5f);
foreach (var o in new[] { controller, block.gameObject, light.gameObject })
    o.SendMessage("Start");
PlayGameServices.signedIn = true;

for (int i = 1; i <= 6; i++)
{
    // Each round moves the clock on half a second and runs the Invoke calls that fall due, so the
    // log reads 0.5 s through 3 s.
    MonoBehaviour.PassTime(0.5f);
    Debug.Log($"{i * 0.5f} s: light on {light.enabled}");
}
// The loop stops only once Destroy has marked the block's object, which then converts to false.
while (block.gameObject)
    block.gameObject.SendMessage("OnTriggerEnter", player);
Debug.Log("--- six plays end");
for (int i = 0; i < 6; i++)
    Ads.ShowAd();
ads.ShowRewardedVideo();
load.Share();
load.LoadURL("http://share.example/more");
new GameObject("Button").AddComponent<LoadButton>().LoadLevel("Garage");
load.LoadLevel("Level1");
load.RestartLevel();
Debug.Log("--- ads removed for good");
Ads.RemoveAdsPermanently();
Ads.ShowAd();
