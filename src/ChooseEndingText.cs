/*
 * Picks one ending at scene start by testing conditions in priority order; each candidate goes
 * through SelectEnding, which refuses endings already viewed, so the chain falls through to the
 * next test.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseEndingText : MonoBehaviour 
{
	public Text endingText;
	public Image endingImage;

	void Start () 
	{
		d_Registry data = GameC.gc.registry;

		// Death takes ending 11 without any other test.
		if (data.Dead ()) 
		{
			SelectEnding (11);
		}
		else if (data.money < 0 && SelectEnding (9))
		{
		}
		else if (GetRate (1) > 0.3 && SelectEnding (3))
		{
		}
		else if (GetRate (0) > 0.3 && SelectEnding (4))
		{
		}
		else if (GetRate (6) > 0.3 && SelectEnding (5))
		{
		}
		else if (GetRate (2) > 0.3 && data.history [data.history.Count-1].values [0] > 70 && SelectEnding (2))
		{
		}
		else if (GetRate (2) > 0.3 && data.history [data.history.Count-1].values [0] < 30 && SelectEnding (1))
		{
		}
		else if (data.history [data.history.Count-1].values [0] > 70 && SelectEnding (0))
		{
		}
		else if (data.history [data.history.Count-1].values [2] > 70 && SelectEnding (7))
		{
		}
		else if (data.history [data.history.Count-1].values [1] > 70 && SelectEnding (6))
		{
		}
		else if (SelectEnding (8))
		{
		}
		else
		{
			SelectEnding (10);
		}
	}

	bool SelectEnding(int id)
	{
		if (GameC.gc.registry.viewedEndings == null) 
		{
			GameC.gc.registry.viewedEndings = new System.Collections.Generic.List<int>();
		}
		// A viewed id returns false without touching the text or tint, which lets Start try the
		// next candidate.
		if (!GameC.gc.registry.viewedEndings.Contains (id)) 
		{
			GameC.gc.registry.viewedEndings.Add (id);
			endingText.GetComponent<MessageDisplay> ().message = Database.db.endings [id];
			endingImage.color = Database.db.endingTints [id];
			return true;
		}
		return false;
	}
	float GetRate(int id)
	{
		// Share of sold potions with this attribute, e.g. 40 of 100 gives 0.4, above the 0.3
		// threshold.
		return (float)GameC.gc.registry.attributesSold [id] / GameC.gc.registry.totalPotionsSold;
	}
}
