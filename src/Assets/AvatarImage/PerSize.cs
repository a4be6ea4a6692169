/*
 * Stores the screen's height-to-width ratio in the static perSize on Awake; a 1080-wide, 1920-high
 * screen gives about 1.78.
 */
using UnityEngine;

public class PerSize : MonoBehaviour
{
	public static float perSize;
	float height;
	float width;
	void Awake(){
		height = Screen.height;
		width = Screen.width;
		perSize = height/width;
		if (perSize > 1.76f && perSize < 1.78f) {
		} 
		else if		(perSize > 1.45f && perSize < 1.55f) { //3:2
		} 
		else if		(perSize > 1.55f && perSize < 1.65f) {
		} 
		else if		(perSize > 1.32f && perSize < 1.34f) { //4:3
		} 
	}
}
