/*
 * Slides an object left from its starting position in a repeating loop.
 */
using UnityEngine;

public class Done_BGScroller : MonoBehaviour {

	public float scrollSpeed;
	public float tileSizeX;

	private Vector3 startPosition;

	void Start ()
	{
		startPosition = transform.position;
	}

	void Update ()
	{
		// With speed 2, tile 10 and time 6, Repeat(12, 10) gives an offset of 2.
		float newPosition = Mathf.Repeat(Time.time * scrollSpeed, tileSizeX);
		transform.position = startPosition + Vector3.left * newPosition;
	}
}
