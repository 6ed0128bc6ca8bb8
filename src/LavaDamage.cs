/*
 * While the player stays in this trigger, the player's health drops by damagePerSecond scaled by
 * frame time. When health reaches zero or below, the scene transition is started.
 */
using UnityEngine;

[System.Serializable]
public class LavaDamage : MonoBehaviour {
	public GameObject healthBarObject;
	public GameObject sceneTransition;
	public GameObject player;
	public float damagePerSecond = 2;
	
	public virtual void OnTriggerStay(Collider other) {
		// Only the assigned player object takes damage, and other colliders are ignored.
		if (other.gameObject == player) {			
			(healthBarObject.GetComponent(typeof(HealthBar)) as HealthBar).currentHealth -= damagePerSecond*Time.deltaTime;
			}

	}
	public virtual void Update() {
		// TransferOut is called on every frame while health stays at or below 0.
		if ((healthBarObject.GetComponent(typeof(HealthBar)) as HealthBar).currentHealth <= 0) {
			(sceneTransition.GetComponent(typeof(SceneTransition)) as SceneTransition).TransferOut();
		}
	}	
}
