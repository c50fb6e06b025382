/*
 * Plays the game's sound effects through the AudioSource on the GameObject of the first
 * SoundManager to wake, and callers reach it through static methods that go via the static
 * instance. Each method passes PlayOneShot a clip from an inspector field and a volume scale equal
 * to the lower of AudioListener.volume and a fixed cap for that effect. The bug methods choose a
 * clip array by bug id and play a random clip from it. Awake must have run on a SoundManager
 * before any static method is called, since each one dereferences instance.
 */
using UnityEngine;
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	public AudioClip jumpSound;
	public AudioClip movementLeftRightSound;
	public AudioClip countDownSecondSound;
	public AudioClip countDownGoSound;
	public AudioClip buttonSound;
	public AudioClip buySound;
	public AudioClip upgradeSound;
	public AudioClip endGameSound;
	public AudioClip hitSound;
	public AudioClip fallSound;
	public AudioClip greenCherrySound;
	public AudioClip melonSound;
	public AudioClip magnetSound;
	public AudioClip bridgeCollapseSound;
	public AudioClip completedGoalSound;
	public AudioClip[] BUG_1_JUMP_SOUNDS = new AudioClip[0];
	public AudioClip[] BUG_2_JUMP_SOUNDS = new AudioClip[0];
	public AudioClip[] BUG_3_JUMP_SOUNDS = new AudioClip[0];
	public AudioClip[] BUG_1_HIT_SOUNDS = new AudioClip[0];
	public AudioClip[] BUG_2_HIT_SOUNDS = new AudioClip[0];
	public AudioClip[] BUG_3_HIT_SOUNDS = new AudioClip[0];
	public AudioClip[] BUG_1_IDLE_SOUNDS = new AudioClip[0];
	public AudioClip[] BUG_2_IDLE_SOUNDS = new AudioClip[0];
	public AudioClip[] BUG_3_IDLE_SOUNDS = new AudioClip[0];

	//--------------
	// LIFE CYCLE
	//--------------

	void Awake(){
		// A later SoundManager only prints and returns; it stays in the scene, but instance keeps
		// pointing at the first one, so the static methods never use the later one's clips.
		if (instance)
		{
			print("Only one instance of the SoundManager script in a scene is allowed");
			return;
		}
			
		instance = this;
	}
	public static  void playJump(){
		// The volume scale is capped at 1 here: a listener volume of 0.6 gives 0.6, and 1 gives 1.
		// The audio property needs an AudioSource on the same GameObject.
		instance.audio.PlayOneShot(instance.jumpSound,Mathf.Min(AudioListener.volume,1));
	}
	public static  void playMovementLeftRight(){
		instance.audio.PlayOneShot(instance.movementLeftRightSound,Mathf.Min(AudioListener.volume,1));
	}
	public static  void playcountDownSecond(){
		// Countdown clips are capped at 0.3: a listener volume of 1 gives a scale of 0.3, while
		// 0.2 stays 0.2.
		instance.audio.PlayOneShot(instance.countDownSecondSound,Mathf.Min(AudioListener.volume,0.3f));
	}
	public static  void playcountDownGo(){
		instance.audio.PlayOneShot(instance.countDownGoSound,Mathf.Min(AudioListener.volume,0.3f));
	}
	public static  void playButton(){
		instance.audio.PlayOneShot(instance.buttonSound,Mathf.Min(AudioListener.volume,1));
	}
	public static  void playBuy(){
		instance.audio.PlayOneShot(instance.buySound,Mathf.Min(AudioListener.volume,1));
	}
	public static  void playUpgrade(){
		instance.audio.PlayOneShot(instance.upgradeSound,Mathf.Min(AudioListener.volume,1));
	}
	public static  void playHit(){
		instance.audio.PlayOneShot(instance.hitSound,Mathf.Min(AudioListener.volume,1));
	}
	public static  void playFall(){
		instance.audio.PlayOneShot(instance.fallSound,Mathf.Min(AudioListener.volume,1));
	}
	public static  void playGreenCherry(){
		// The pickup sounds from here through playDrunk are capped at a scale of 0.1.
		instance.audio.PlayOneShot(instance.greenCherrySound,Mathf.Min(AudioListener.volume,0.1f));
	}
	public static  void playMelon(){
		instance.audio.PlayOneShot(instance.melonSound,Mathf.Min(AudioListener.volume,0.1f));
	}
	public static  void playMagnet(){
		instance.audio.PlayOneShot(instance.magnetSound,Mathf.Min(AudioListener.volume,0.1f));
	}
	public static  void playShield(){
		instance.audio.PlayOneShot(instance.magnetSound,Mathf.Min(AudioListener.volume,0.1f));
	}
	public static  void playMist(){
		instance.audio.PlayOneShot(instance.magnetSound,Mathf.Min(AudioListener.volume,0.1f));
	}
	public static  void playDrunk(){
		instance.audio.PlayOneShot(instance.magnetSound,Mathf.Min(AudioListener.volume,0.1f));
	}
	public static  void playEndGame(){
		instance.audio.PlayOneShot(instance.endGameSound,Mathf.Min(AudioListener.volume,1));
	}
	public static  void playBridgeCollapse(){
		instance.audio.PlayOneShot(instance.bridgeCollapseSound,Mathf.Min(AudioListener.volume,1));
	}
	public static  void playCompletedGoal(){
		instance.audio.PlayOneShot(instance.completedGoalSound,Mathf.Min(AudioListener.volume,1));
	}
	public static void playBugJump(string bugId){
		// The int overload of Random.Range excludes the upper bound, so rand runs from 0 to 99 and
		// the sound plays on about 20 of every 100 calls.
		int rand = Random.Range(0,100);
		if(rand < 20)
		{
			// An id other than the four listed leaves this empty array in place.
			AudioClip[] soundArray = new AudioClip[0];
			switch(bugId)
			{
				case "bug1":
					soundArray = instance.BUG_1_JUMP_SOUNDS;
					break;
				case "bug2":
					soundArray = instance.BUG_2_JUMP_SOUNDS;
					break;
				case "bug3":
					soundArray = instance.BUG_3_JUMP_SOUNDS;
					break;
				case "bug4":
					// bug4 reuses the bug1 clips.
					soundArray = instance.BUG_1_JUMP_SOUNDS;
					break;
			}
			// Range(0, Length) gives an index from 0 to Length-1. With an empty array it gives 0
			// and the lookup below throws, so every array reached must hold at least one clip.
			int randIndex = Random.Range(0,soundArray.Length);
			instance.audio.PlayOneShot(soundArray[randIndex],Mathf.Min(AudioListener.volume,0.3f));
		}
	}
	public static void playBugHit(string bugId){
		// Unlike playBugJump, this plays on every call with no random gate.
		AudioClip[] soundArray = new AudioClip[0];
		switch(bugId)
		{
			case "bug1":
				soundArray = instance.BUG_1_HIT_SOUNDS;
				break;
			case "bug2":
				soundArray = instance.BUG_2_HIT_SOUNDS;
				break;
			case "bug3":
				soundArray = instance.BUG_3_HIT_SOUNDS;
				break;
			case "bug4":
				soundArray = instance.BUG_1_HIT_SOUNDS;
				break;
		}
		int randIndex = Random.Range(0,soundArray.Length);
		instance.audio.PlayOneShot(soundArray[randIndex],Mathf.Min(AudioListener.volume,0.3f));
	}
	public static void playBugIdle(string bugId){
		AudioClip[] soundArray = new AudioClip[0];
		switch(bugId)
		{
			case "bug1":
				soundArray = instance.BUG_1_IDLE_SOUNDS;
				break;
			case "bug2":
				soundArray = instance.BUG_2_IDLE_SOUNDS;
				break;
			case "bug3":
				soundArray = instance.BUG_3_IDLE_SOUNDS;
				break;
			case "bug4":
				soundArray = instance.BUG_1_IDLE_SOUNDS;
				break;
		}
		int randIndex = Random.Range(0,soundArray.Length);
		instance.audio.PlayOneShot(soundArray[randIndex],Mathf.Min(AudioListener.volume,0.3f));
	}
	/// <summary>
	/// Uses the same jump arrays as playBugJump but without the 20 in 100 gate, so it plays on
	/// every call.
	/// </summary>
	public static void playBugHappy(string bugId){
		AudioClip[] soundArray = new AudioClip[0];
		switch(bugId)
		{
			case "bug1":
				soundArray = instance.BUG_1_JUMP_SOUNDS;
				break;
			case "bug2":
				soundArray = instance.BUG_2_JUMP_SOUNDS;
				break;
			case "bug3":
				soundArray = instance.BUG_3_JUMP_SOUNDS;
				break;
			case "bug4":
				soundArray = instance.BUG_1_JUMP_SOUNDS;
				break;
		}
		int randIndex = Random.Range(0,soundArray.Length);
		instance.audio.PlayOneShot(soundArray[randIndex],Mathf.Min(AudioListener.volume,0.3f));
	}
}
