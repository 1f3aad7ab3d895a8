/*
 * Cycles an Image through a list of sprites, advancing one frame each time a countdown of
 * timePerFrame seconds runs out, and wrapping with modulo. Start only sets the index, so the first
 * sprite shown is frame startingIndex + 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ImageAnimator : MonoBehaviour {

    public List<Sprite> frames;
    public Image image;
    public float timePerFrame;
    public int startingIndex;

    private int index;
    private float timer;

	// Use this for initialization
	void Start () {
        index = startingIndex;
        timer = timePerFrame;
	}
	
	// Update is called once per frame
	void Update () {
	    if (timer <= 0)
        {
            index = (index + 1) % frames.Count;
            image.sprite = frames[index];
            timer = timePerFrame;
        }
        else
        {
            timer -= Time.deltaTime;
        }
	}
}
