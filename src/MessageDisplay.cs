/*
 * Typewriter text: reveals message one letter per timePerLetter seconds, then after countdown more
 * seconds asks the scene controller to start the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageDisplay : MonoBehaviour 
{
	public float timePerLetter;
	[TextArea(minLines:3,maxLines:10)]
	public string message;
	public Text text;

	public float countdown;

	float timeTotal;
	bool done;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		timeTotal += Time.deltaTime;
		// With timePerLetter 0.05, one second in shows 20 letters; done is set only once length
		// exceeds the message length.
		int length = (int)(timeTotal / timePerLetter);
		string str;
		if (length > message.Length) 
		{
			str = message;
			done = true;
		} 
		else 
		{
			str = message.Substring(0, length);
		}

		text.text = str;

		if (done) 
		{
			countdown -= Time.deltaTime;
			if(countdown <= 0.0f)
				SceneC.sc.gameObject.SendMessage("StartGame");
		}
	}
}
