/*
 * While timed is set, adds scoreToAdd to the Scoreboard about once a second.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreTriggerBath : MonoBehaviour
{
	public GameObject ScoreBoard;
	
	public int scoreToAdd = 100;
	
	public GameObject Player;

	public bool timed = false;
	private float timer = 0;

	public virtual void Update()
	{
		if (timed && !(Time.time <= timer + 1))
		{
			(ScoreBoard.GetComponent(typeof(Scoreboard)) as Scoreboard).addToScore(scoreToAdd);
			// The audio plays only when idle and Random.value exceeds 0.4, roughly 60% of awards.
			if (!(audio.isPlaying) && !(UnityEngine.Random.value <= 0.4f)) audio.Play();
			timer = Time.time;
		}
	}
}
