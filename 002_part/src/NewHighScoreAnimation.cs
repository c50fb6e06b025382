/*
 * Shows a high-score banner as a chain of tweens. AnimateHighscore fills the letter texts and
 * slides the object down, and when that finishes the coroutine spins each letter upright, fires
 * both particle systems, waits and slides back up. ResetAnimation then restores the start
 * rotations and hides everything, and only then clears isAnimating, which blocks any new run until
 * that point.
 */
using UnityEngine;
using System.Collections;

public class NewHighScoreAnimation : MonoBehaviour 
{
	public GameObject lettersParent;
	public CCText[] highScoreLetters;
	public ParticleSystem hsParticlesLeft;
	public ParticleSystem hsParticlesRight;
	
	/// <summary>
	/// Captured in Start, so ResetAnimation can put each letter back into its tilted pose for the
	/// next run.
	/// </summary>
	private Quaternion[] lettersRotations;
	private bool isAnimating = false;
	public float animateToY = 4.5f;
	public float timeForBackgroundAnimation = 0.5f;
	public float timeForLetterAnimation = 0.5f;
	public float delayForNextLetter = 0.1f;
	public float timeToStayAlive = 1.0f;
	private char[] delimiterChars = new char[]{' '};
	
	void Start () 
	{
		// Queue 3001 draws these particles after the standard transparent queue of 3000.
		hsParticlesLeft.renderer.material.renderQueue = 3001;
		hsParticlesRight.renderer.material.renderQueue = 3001;
		
		lettersRotations = new Quaternion[highScoreLetters.Length];
		
		for(int i=0;i < highScoreLetters.Length;i++)
		{
			lettersRotations[i] = highScoreLetters[i].transform.rotation;
		}
	}
	
	public void AnimateHighscore(string msg)
	{
		if(isAnimating)
		{
			return;
		}
		
		isAnimating = true;
		gameObject.SetActive(true);
		lettersParent.SetActive(true);
		
		// The split count caps the pieces at the letter count, so the last letter takes the rest:
		// "NEW HIGH SCORE" with two letters gives "NEW" and "HIGH SCORE".
		var splitMessage = msg.Split(delimiterChars, highScoreLetters.Length);
		
		for(var i=0;i < highScoreLetters.Length;i++)
		{
			highScoreLetters[i].Text = splitMessage[i];
		}
		
		iTween.MoveTo(gameObject, 
			new Hashtable(){	
				{"time", timeForBackgroundAnimation},
				{"y", (transform.position.y - animateToY)},
				{"OnComplete", "AnimateHighscoreLetters"},
				{"OnCompleteTarget", gameObject}
			});
	}
	
	private void AnimateHighscoreLetters()
	{
		StartCoroutine(AnimateNewHighscore());
	}
	
	private IEnumerator AnimateNewHighscore()
	{
		for(var i = 0; i < highScoreLetters.Length; i++)
		{
			var letter = highScoreLetters[i].gameObject;
			
			// Each letter waits i * delayForNextLetter before spinning, so with 0.1 s the third
			// letter (i = 2) starts at 0.2 s.
			iTween.RotateTo(letter, 
			new Hashtable(){	
				{"time", timeForLetterAnimation},
				{"rotation", Vector3.zero},
				{"delay", i * delayForNextLetter},
				{"easeType", "easeOutElastic"}
			});
		}
		
		hsParticlesLeft.Play();
		hsParticlesRight.Play();
		
		// With the defaults this waits 0.5 + 0.1 + 1.0 = 1.6 s.
		yield return new WaitForSeconds(timeForLetterAnimation + delayForNextLetter + timeToStayAlive);
		
		iTween.MoveTo(gameObject, 
			new Hashtable(){	
				{"time", timeForBackgroundAnimation},
				{"y", (transform.position.y + animateToY)},
				{"OnComplete", "ResetAnimation"},
				{"OnCompleteTarget", gameObject}
			});
	}
	
	private void ResetAnimation()
	{
		for(var i=0;i < highScoreLetters.Length;i++)
		{
			// Stopping any tween still running on the letter keeps it from overriding the restored
			// rotation.
			iTween.Stop(highScoreLetters[i].gameObject);
			highScoreLetters[i].transform.rotation = lettersRotations[i];
		}
		
		hsParticlesLeft.Stop();
		hsParticlesLeft.Clear();
		
		hsParticlesRight.Stop();
		hsParticlesRight.Clear();
		
		
		lettersParent.SetActive(false);
		gameObject.SetActive(false);
		isAnimating = false;
	}
}
