/*
 * Draws a health bar 20 pixels from the screen's top right corner: the background texture, then
 * the foreground clipped to a width proportional to currentHealth.
 */
using System;
using UnityEngine;

[Serializable]
public class HealthBar : MonoBehaviour
{
	public Texture2D healthBG;
	
	public Texture2D healthFG;
	
	public float currentHealth = 0;
	
	public float sideMargins = 0;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnGUI()
	{
		float width = 0f;
		width = healthBG.width - sideMargins * 2;
		currentHealth = Mathf.Min(100, Mathf.Max(currentHealth, 0));
		// Health is clamped to 0–100 first, so with a 200-wide background, margins of 10 and
		// health 50, the fill is 90 pixels wide.
		float setWidth = currentHealth / 100 * width;
		int pos = 20;
		GUI.BeginGroup(new Rect(Screen.width - healthBG.width - pos, pos, healthBG.width, healthBG.height));
		GUI.DrawTexture(new Rect(0, 0, healthBG.width, healthBG.height), healthBG);
		GUI.BeginGroup(new Rect((healthBG.width - width) / 2, (healthBG.height - healthFG.height) / 2, setWidth, healthFG.height));
		GUI.DrawTexture(new Rect(0, 0, healthFG.width, healthFG.height), healthFG);
		GUI.EndGroup();
		GUI.EndGroup();
	}
}
