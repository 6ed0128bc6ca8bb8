/*
 * Shows two centred buttons while a collider is inside this trigger, until one is clicked. The
 * button matching hotButton starts the SceneTransition. The other logs nonMiniGameMessage and sets
 * boring, which shows that message in a box while the trigger stays occupied. Either click sets
 * used, so the buttons appear only once.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionSelect : MonoBehaviour
{
	public GameObject sceneTransition;
	
	public bool used = false;
	
	public bool inUse = false;
	
	public int buttonWidth = 100;
	
	public int buttonHeight = 25;
	
	public string button1Text = "Click";
	
	public string button2Text = "Click";
	
	public string nonMiniGameMessage = "You\'re an unimaginative prick.";
	
	public minigameButtonID hotButton;
	
	public bool boring = false;
	
	public virtual void OnTriggerEnter(Collider other)
	{
		inUse = true;
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		inUse = false;
	}
	
	public virtual void OnGUI()
	{
		if (inUse && !(used))
		{
			// The top button sits 35 pixels above centre and the bottom one 10 below, so at the
			// default height of 25 there is a 20-pixel gap between them.
			if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, Screen.height / 2 - buttonHeight / 2 - 35, buttonWidth, buttonHeight), button1Text))
			{
				if (hotButton == minigameButtonID.top)
				{
					((SceneTransition) sceneTransition.GetComponent(typeof(SceneTransition))).TransferIn();
					used = true;
				}
				else
				{
					Debug.Log(nonMiniGameMessage);
					boring = true;
				}
				
				used = true;
			}
			
			if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, Screen.height / 2 - buttonHeight / 2 + 10, buttonWidth, buttonHeight), button2Text))
			{
				if (hotButton == minigameButtonID.bottom) ((SceneTransition) sceneTransition.GetComponent(typeof(SceneTransition))).TransferIn(); else
				{
					Debug.Log(nonMiniGameMessage);
					boring = true;
				}
				
				used = true;
			}
		}
		
		// The box is three buttons wide and three high, centred where the top button is, and it
		// hides again once inUse clears on exit.
		if (boring && inUse) GUI.Box(new Rect(Screen.width / 2 - 3 * buttonWidth / 2, Screen.height / 2 - 3 * buttonHeight / 2 - 35, buttonWidth * 3, buttonHeight * 3), nonMiniGameMessage);
	}
}

[Serializable]
public enum minigameButtonID 
{
	top,
	bottom,
}
