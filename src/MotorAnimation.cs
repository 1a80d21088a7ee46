/*
 * Every physics step reads horizontal input and cross-fades the player's animation over half a
 * second by its sign. Input is the accelerometer's x tilt on Android and the Horizontal axis
 * elsewhere. Positive input plays the right clip, negative plays the left clip, and exactly zero
 * plays the idle clip.
 */
using UnityEngine;

public class MotorAnimation : MonoBehaviour
{
	public Transform player;
	
	[System.Serializable]
	public class Animations
	{
		public AnimationClip idel;
		public AnimationClip right;
		public AnimationClip left;
		public AnimationClip timeCheck;
	}
	public Animations animations;
	
	int up = 0, down = 0;
	
	void Start ()
	{
	}
	
	void FixedUpdate ()
	{
		float x = 0;
		
		if (Application.platform == RuntimePlatform.Android) {
			x = Input.acceleration.x;
		} else {
			x = Input.GetAxis ("Horizontal");
				
		}
			
		if (x > 0) {
			player.animation.CrossFade (animations.right.name, 0.5f);
		} else if (x < 0) {
			player.animation.CrossFade (animations.left.name, 0.5f);
		} else if (x == 0) {
			player.animation.CrossFade (animations.idel.name, 0.5f);
			up = 0;
			down = 0;
		}
	}
}
