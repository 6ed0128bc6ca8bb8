/*
 * Tracks the objects currently inside this trigger collider in a list. DestroyZone destroys every
 * listed object and empties the list. Entries are added in OnTriggerEnter and removed by identity
 * in OnTriggerExit.
 */
using UnityEngine;

[System.Serializable]
public class DestroyObjectInZone : MonoBehaviour {

	public UnityScript.Lang.Array objectsInZone = new UnityScript.Lang.Array();
	
	public virtual void Start () {
		// Without a trigger collider this component disables itself.
		if (!collider.isTrigger) {
			Debug.Log("Destroy Object in Zone not setup properly, deactivating");
			this.enabled = false;	
		}
	}

	public virtual void OnTriggerEnter(Collider other) 
    {
        // Objects are pushed without a duplicate check. An object whose entry fires twice is
        // therefore listed twice.
        objectsInZone.Push(other.gameObject);
        Debug.Log(("Object " + other.gameObject + " entered destroy zone."));
    }
    
    
	public virtual void OnTriggerExit(Collider other) 
    {
    	// The index advances after a RemoveAt, so the entry that shifts into slot x is not
    	// rechecked.
    	for (int x=0; x<objectsInZone.length; x++) {
    		if (object.Equals(objectsInZone[x], other.gameObject)) {
		        objectsInZone.RemoveAt(x);	

		        Debug.Log(("Object " + other.gameObject + " exited destroy zone."));     
		        }   	
			}
    }    
    
	/// <summary>
	/// After every listed object is destroyed, setting length to 0 clears the list for reuse.
	/// </summary>
	public virtual void DestroyZone() 
    {        
    	for (int x=0; x<objectsInZone.length; x++) {
    		Destroy(objectsInZone[x] as Object);
		}

	    objectsInZone.length = 0;        
    }    
}
