/*
 * Scrolls this renderer's main texture each physics step by time multiplied by scrollSpeed.
 */
using UnityEngine;
using System;

[Serializable]
public class WaterMove : MonoBehaviour {

	// ==============================================================================
	 public Vector2 scrollSpeed = new Vector2(0.05f, 0.0f);

	Renderer RENDERER;
	
    public void Start () {RENDERER = renderer;}

	public void FixedUpdate () {
		float _offset_x = Time.time * scrollSpeed.x;
		float _offset_y = Time.time * scrollSpeed.y;
		// The % 1 keeps the offset within one tile: 30 s at 0.05 gives 1.5, which is used as 0.5.
		RENDERER.material.mainTextureOffset = new Vector2(_offset_x % 1, _offset_y % 1);	
	}

    // =========================================================================
    public void Main () {}

// =========================================================================
}
