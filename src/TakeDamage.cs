/*
 * Lowers the HealthBar's currentHealth by damage when a collider with a Movement component enters
 * this trigger. Every frame it copies the health, truncated to int, into ScoreTriggerBath's
 * scoreToAdd. Once health is zero or less, it plays its audio and calls TransferOut every frame,
 * which acts only once per TransferIn.
 */
using System;
using UnityEngine;

[Serializable]
public class TakeDamage : MonoBehaviour
{
	public GameObject healthBarObject;
	
	public GameObject sceneTransition;
	
	public GameObject scoreSender;
	
	public float damage = 5;
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if ((other.gameObject.GetComponent(typeof(Movement)) as Movement) != null) (healthBarObject.GetComponent(typeof(HealthBar)) as HealthBar).currentHealth = (healthBarObject.GetComponent(typeof(HealthBar)) as HealthBar).currentHealth - damage;
	}
	
	public virtual void Update()
	{
		(scoreSender.GetComponent(typeof(ScoreTriggerBath)) as ScoreTriggerBath).scoreToAdd = (int)((healthBarObject.GetComponent(typeof(HealthBar)) as HealthBar).currentHealth);
		if (!((healthBarObject.GetComponent(typeof(HealthBar)) as HealthBar).currentHealth > 0))
		{
			if (!(audio.isPlaying)) audio.Play();
			(sceneTransition.GetComponent(typeof(SceneTransition)) as SceneTransition).TransferOut();
		}
	}
}
