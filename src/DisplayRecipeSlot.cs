using UnityEngine;

public class DisplayRecipeSlot : MonoBehaviour 
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The slot is stored 0-based and shown 1-based, so slot 0 reads "Recipe #1".
		GetComponent<UnityEngine.UI.Text> ().text = "Recipe #" + (GameC.gc.registry.lastRecipeSlot+1);
	}
}
