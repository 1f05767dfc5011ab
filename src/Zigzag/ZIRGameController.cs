using UnityEngine;

namespace Zigzag
{
	//On the object named and tagged "GameController"
	public class ZIRGameController : MonoBehaviour
	{
		//Best score reached, shared by ZIRLoadLevel
		public int highScore;
	}
}
