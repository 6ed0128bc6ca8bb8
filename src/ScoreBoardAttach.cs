/*
 * Component with empty Start and Update, so it has no effect of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreBoardAttach : MonoBehaviour
{
	public virtual void Start()
	{
		
	}

	public virtual void Update()
	{
		
	}
}
