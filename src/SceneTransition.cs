using System;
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
		FadeOverWorld(false);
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
	
	/// <summary>
	/// The reverse of TransferIn. PlayerControls is off only between TransferIn and TransferOut, so
	/// it acts once for each TransferIn and later calls change nothing.
	/// </summary>
	public virtual void TransferOut()
	{
		PlayerControls playerControls = overWorldCharacter.GetComponent(typeof(PlayerControls)) as PlayerControls;
		if (playerControls.enabled) return;
		FadeOverWorld(true);
		StartCoroutine_Auto((overWorldCharacter.GetComponent(typeof(FadeOverTime)) as FadeOverTime).Fill());
		foreach (Transform child in transform)
		{
			try
			{
				StartCoroutine_Auto((child.gameObject.GetComponent(typeof(ScaleOverTime)) as ScaleOverTime).ScaleDown());
			}catch (Exception)
			{
				
			}
		}
		try
		{
			StartCoroutine_Auto((kidCharacter.GetComponent(typeof(FadeOverTime)) as FadeOverTime).Fade());
		}catch (Exception)
		{
			
		}
		// DelayedEnable still targets the kid from TransferIn: the kid is switched off after its
		// delay, and Update then switches this object off. That can come before the swoop ends, so
		// the swoop runs on the camera.
		StartCoroutine_Auto((gameObject.GetComponent(typeof(DelayedEnable)) as DelayedEnable).Deactivate());
		CameraSwoop swoop = cam.GetComponent(typeof(CameraSwoop)) as CameraSwoop;
		swoop.StartCoroutine_Auto(swoop.SwoopOut());
		playerControls.enabled = true;
	}
	
	/// <summary>
	/// Each overworld child fades out, or fills in when fill is set; children without FadeOverTime
	/// throw and are only logged.
	/// </summary>
	private void FadeOverWorld(bool fill)
	{
		foreach (Transform child in overWorld.transform)
		{
			
			try
			{
				FadeOverTime fader = child.gameObject.GetComponent(typeof(FadeOverTime)) as FadeOverTime;
				StartCoroutine_Auto(fill ? fader.Fill() : fader.Fade());
			}catch (Exception)
			{
				Debug.Log(child.gameObject + " does not have a transparent texture or FadeOverTime is not setup!");
			}
		}
	}
}
