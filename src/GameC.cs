using UnityEngine;

public class GameC : MonoBehaviour 
{
	public static GameC gc;

	public d_Registry registry;

	// Use this for initialization
	void Awake () 
	{
		gc = this;
		registry = new d_Registry ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void InitGame()
	{
		registry.Init ();
	}

	public void LoadGame()
	{
		// This always loads the save named "Save". When that file is absent, the current registry
		// stays.
		Data.data.PerformLoad ("Save");
	}
}
