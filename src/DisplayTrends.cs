/*
 * Lists the four market trends each frame, showing a trend's text only once it is known and ???
 * otherwise.
 */
using UnityEngine;

public class DisplayTrends : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
		string text = "";
		// Trends are revealed in order: knownTrends 2 shows trends[0] and trends[1] followed by
		// two ??? lines.
		int trends = GameC.gc.registry.knownTrends;

		if (trends >= 1)
			text += ("- " + GameC.gc.registry.trends [0] + "\n");
		else
			text += "- ???\n";

		if (trends >= 2)
			text += ("- " + GameC.gc.registry.trends [1] + "\n");
		else
			text += "- ???\n";

		if (trends >= 3)
			text += ("- " + GameC.gc.registry.trends [2]+ "\n");
		else
			text += "- ???\n";

		if (trends >= 4)
			text += ("- " + GameC.gc.registry.trends [3]+ "\n");
		else
			text += "- ???\n";

		GetComponent<UnityEngine.UI.Text> ().text = text;
	}
}
