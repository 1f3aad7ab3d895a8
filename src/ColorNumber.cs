/*
 * Colors a numeric label red, green or white by its sign, re-checking only when the text changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorNumber : MonoBehaviour 
{
	public Text text;
	public string value;

	// Use this for initialization
	void Start () 
	{
		text = GetComponent<Text> ();
		value = "";
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (text.text != value) 
		{
			value = text.text;
			// Strips % and G so "-15%" parses to -15 and turns red; any other non-digit text makes
			// int.Parse throw.
			string number = value.Replace("%", "");
			number = number.Replace("G", "");
			int num = int.Parse(number);
			if(num < 0)
				text.color = Color.red;
			else if(num > 0)
				text.color = Color.green;
			else
				text.color = Color.white;
		}
	}
}
