/*
 * Any collider that enters this trigger calls TransferOut on the linked SceneTransition.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchTransferOut : MonoBehaviour
{
	public GameObject sceneTransition;
	
	public virtual void OnTriggerEnter(Collider other)
	{(sceneTransition.GetComponent(typeof(SceneTransition)) as SceneTransition).TransferOut(); }
}
