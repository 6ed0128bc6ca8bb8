/*
 * Keeps a score that starts at zero and rewrites this object's TextMesh as "Score: " plus the
 * number on every addToScore.
 */
using System;
using UnityEngine;

[Serializable]
public class Scoreboard : MonoBehaviour
{
	public int score = 0;
	
	public TextMesh textMesh;
	
	public virtual void Start()
	{
		score = 0;
		textMesh = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void addToScore(int scoreIncrease)
	{
		score = score + scoreIncrease;
		updateText();
	}
	
	public virtual void updateText()
	{ textMesh.text = "Score: " +  score;
	}
}
