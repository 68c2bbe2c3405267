using UnityEngine;

public class CanvasSize : MonoBehaviour
{
 
	public Canvas canvas;
	// Use this for initialization
	void Start () {
		// Fixes UI scale at 1 on start.
		canvas.scaleFactor = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
