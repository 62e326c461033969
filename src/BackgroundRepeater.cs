using UnityEngine;


public class BackgroundRepeater : MonoBehaviour
{
	/// <summary>
	/// Units of texture offset along x a second.
	/// </summary>
	public float Speed; 

	void Update(){
		// Move the texture with the sprite and set the background speed with Speed variable
		renderer.material.mainTextureOffset = new Vector2(Time.time * Speed, 0);
	}
}
