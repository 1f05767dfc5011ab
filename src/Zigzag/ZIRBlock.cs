using UnityEngine;
using Zigzag.Types;

namespace Zigzag
{
	/// <summary>
	/// Obstacle that reacts to the touchTargetTag object: sends touch functions, plays animation
	/// and sound, and is removed after removeAfterTouches hits.
	/// </summary>
	public class ZIRBlock : MonoBehaviour
	{
		//FIELDS
		//Editor fields are public
		public TouchFunction[] touchFunctions; //These functions are called whenever the Block gets hit
		public int removeAfterTouches; //Remove this GameObject after it has been hit X times, optional. If value == 0 then this gameobject is not removals.
		public string touchTargetTag = "Player"; //What GameObject Tag should be affected. Usually should be "Player".
		public string soundSourceTag = "GameController";
		

		//This field is internal
		internal bool isRemovable; //Is this Block removable or is removeAfterTouches == 0?
		
		//Animation and Sound fields
		public AnimationClip hitAnimation; //What animation should be played when hit by the "touchTargetTag"? Please note that the animation can not be attached to the Gameobject that has this script attached.
		private Animation animation;	//Animation reference
		
		private AudioSource audioSource;	//Audiosource Reference
		public AudioClip soundHit; //What sound should be played when hit by the "touchTargetTag"? Please note that the audioclip can not be attached to the Gameobject that has this script attached.
		
		//This effect will be spawned when this Block is removed after its last hit
		public Transform deathEffect;
		
		//GameContoller Script reference
		GameObject gameController;
		
		//METHODS
		void Start()
		{
			//We set the "isRemovable" field
			if(removeAfterTouches > 0)
				isRemovable = true;

			//We get the Animation and AudioSource components
			animation = GetComponent<Animation>();
			audioSource = GameObject.FindGameObjectWithTag(soundSourceTag).GetComponent<AudioSource>();
			// Touch functions go to the same object that supplies the AudioSource, found by
			// soundSourceTag.
			gameController = GameObject.FindGameObjectWithTag(soundSourceTag); 
		}
	
		void OnTriggerEnter(Collider other)
		{
			Debug.Log(other.gameObject.tag);
//			This block has been hit by another GameObject
			if(other.gameObject.tag == touchTargetTag)
			{
//				Call functions provided in the Editor
				foreach(TouchFunction function in touchFunctions)
				{
					// Entries with an empty targetTag or functionName are skipped; targetTag is
					// not used to pick the receiver.
					if(function.targetTag != string.Empty && function.functionName != string.Empty)
					{
						gameController.SendMessage(function.functionName, function.functionParameter);
					}
				}
//				Play Animation
				if(animation && hitAnimation)
				{
					// Stopping first restarts the clip on every hit.
					animation.Stop();
					animation.Play(hitAnimation.name);
				}	
//				Remove this Block if nessesary
				if(isRemovable)
				{
					// Counts down per hit, e.g. 3 means removal on the third hit.
					removeAfterTouches--;
					if(removeAfterTouches <= 0)
					{
						if(deathEffect) 
						{	
							Instantiate(deathEffect, transform.position, Quaternion.identity);
						}
						// The hit sound below still plays on the last hit because it comes from
						// the other object's AudioSource.
						Destroy(gameObject);
					}
				}
//				Play Sound
				if(soundSourceTag != string.Empty && soundHit)
				{
					audioSource.PlayOneShot(soundHit);
				}
			}
		}
	}
}
