/*
 * The first collider to enter plays the audio if idle and adds timerIncrease to the clock's
 * CountDown. Later entries do nothing, since only Start clears triggered.
 */
using System;
using UnityEngine;

[Serializable]
public class WackAMoleTrigger : MonoBehaviour
{
	public bool triggered = false;
	
	public GameObject clock;
	
	public int timerIncrease = 5;
	
	public virtual void Start()
	{
		triggered = false;
	}
	
	public virtual void Update()
	{
		
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (!(triggered))
		{
			if (!(audio.isPlaying)) audio.Play();
			triggered = true;
			Debug.Log("trigger");
			(clock.GetComponent(typeof(CountDown)) as CountDown).increaseTimer(timerIncrease);
		}
	}
}
