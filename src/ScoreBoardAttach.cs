using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityRuntimeServices = UnityScript.Lang.UnityRuntimeServices;
using UnityScript.Lang;
using UnityEngine;

/// <summary>
/// This component has no behaviour; it only marks the object.
/// </summary>
[Serializable]
public class ScoreBoardAttach : MonoBehaviour
{
	public virtual void Start()
	{
		
	}

	public virtual void Update()
	{
		
	}
	
	public virtual void Main()
	{
		
	}
}
