/*
 * Moves this child object vertically in step with its parent mole. The object is lowered to local
 * y -4 while MoleBehavior reports the mole up, and held at 3 otherwise.
 */
using UnityEngine;

[System.Serializable]
public class CylinderCollisionBehavior : MonoBehaviour {
	public Transform mole;

	public virtual void Start () {
		// The parent must carry MoleBehavior, which Update reads every frame.
		mole = this.transform.parent;
	}
	
	public virtual void Update () {
		if ((mole.gameObject.GetComponent(typeof(MoleBehavior)) as MoleBehavior).isUp == true) {
			Vector3 position = this.transform.localPosition;
			position.y = -4;
			this.transform.localPosition = position;	
		}
		else {		
			Vector3 position = this.transform.localPosition;
			position.y = 3;
			this.transform.localPosition = position;
		}
	}
}
