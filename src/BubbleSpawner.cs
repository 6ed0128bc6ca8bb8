/*
 * Counts frames and, every rowSpacing frames, spawns a row of bubbles along z at x = 40. Each slot
 * is filled with a chance of percentage%, with at most numberOfBubbles-1 bubbles per row so one
 * gap always stays open. Each row makes later rows denser and arrive sooner.
 */
using UnityEngine;

[System.Serializable]
public class BubbleSpawner : MonoBehaviour {
	public float percentage = 25;
	public GameObject thePrefab;
	public int Spacing = 10;
	public int numberOfBubbles = 7;
	public int counter = 0;
	public int rowSpacing = 250;
	
	public virtual void Update () {
		counter++;
		int clearRow = 0;
		if (counter == rowSpacing) {
			counter = 0;
			if (percentage < 100) percentage+=1;
			// With numberOfBubbles 7, bubbleMod is 3, so slots run from -3 to 3, seven in all. An
			// even count loses one slot to integer division.
			int bubbleMod = (numberOfBubbles-1)/2;
			for (int i = -1*bubbleMod; i <= bubbleMod; i++) {
				if (Random.value*100 < percentage && clearRow < numberOfBubbles-1) {					
					// Spacing is an int, so Spacing/2 truncates: 10 gives a height of 5, while 11
					// would also give 5.
					Instantiate(thePrefab, new Vector3(40, Spacing/2, i*Spacing), transform.rotation);
					clearRow++;
				}
			}
			// Rows come 4 frames sooner each time until rowSpacing reaches 50 (250, 246, … 54,
			// 50).
			if (rowSpacing > 50) rowSpacing-=4;
		}
	}
}
