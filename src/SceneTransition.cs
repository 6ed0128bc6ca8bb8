using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityRuntimeServices = UnityScript.Lang.UnityRuntimeServices;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class SceneTransition : MonoBehaviour
{
	public GameObject overWorld;
	
	public GameObject overWorldCharacter;
	
	public GameObject cam;
	
	public GameObject kidCharacter;
	
	public bool startScene = false;

	public virtual void Start()
	{
		
	}

	/// <summary>
	/// Once the transition has started, this object turns itself off when the kid character becomes
	/// inactive.
	/// </summary>
	public virtual void Update()
	{
		if (startScene && !(kidCharacter.activeInHierarchy)) gameObject.SetActive(false);
	}
	
	public virtual void TransferIn()
	{
		// Each overworld child fades out; children without FadeOverTime throw and are only logged.
		foreach (Transform child in overWorld.transform)
		{
			
			try
			{
				StartCoroutine_Auto((child.gameObject.GetComponent(typeof(FadeOverTime)) as FadeOverTime).Fade());
			}catch (Exception)
			{
				Debug.Log(child.gameObject + " does not have a transparent texture or FadeOverTime is not setup!");
			}
		}
		StartCoroutine_Auto((overWorldCharacter.GetComponent(typeof(FadeOverTime)) as FadeOverTime).Fade());
		// Children of this object are activated before their ScaleUp starts, since coroutines need
		// an active object.
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(true);
			try
			{
				StartCoroutine_Auto((child.gameObject.GetComponent(typeof(ScaleOverTime)) as ScaleOverTime).ScaleUp());
			}catch (Exception)
			{
				
			}
		}
		kidCharacter.SetActive(true);
		(gameObject.GetComponent(typeof(DelayedEnable)) as DelayedEnable).target = kidCharacter;
		// Fill, camera scripts and LeftRightController are started in separate try blocks so a
		// missing component does not stop the rest.
		try
		{
			StartCoroutine_Auto((kidCharacter.GetComponent(typeof(FadeOverTime)) as FadeOverTime).Fill());
		}catch (Exception)
		{
			
		}
		StartCoroutine_Auto((cam.GetComponent(typeof(CameraSwoop)) as CameraSwoop).SwoopIn());
		try
		{
			StartCoroutine_Auto((gameObject.GetComponent(typeof(DelayedEnable)) as DelayedEnable).ActivateScript("ThirdPersonCamera"));
			StartCoroutine_Auto((gameObject.GetComponent(typeof(DelayedEnable)) as DelayedEnable).ActivateScript("ThirdPersonController"));
		}catch (Exception)
		{
			
		}
		try
		{
			StartCoroutine_Auto((gameObject.GetComponent(typeof(DelayedEnable)) as DelayedEnable).ActivateScript("LeftRightController"));
		}catch (Exception)
		{
			
		}
		(overWorldCharacter.GetComponent(typeof(PlayerControls)) as PlayerControls).enabled = false;
		// Set last so Update only checks the kid character after it has been activated.
		startScene = true;
	}
	
	public virtual void Main()
	{
		
	}
}
