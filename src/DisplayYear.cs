using UnityEngine;

public class DisplayYear : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The text is rebuilt every frame, so registry changes, including a loaded save, show at
		// once.
		GetComponent<UnityEngine.UI.Text> ().text = "Year: " + GameC.gc.registry.year;
	}
}
