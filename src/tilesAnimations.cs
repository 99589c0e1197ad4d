/*
 * Plays a sprite-sheet animation by moving the texture offset across a grid of uvAnimationTileX by
 * uvAnimationTileY frames. At 10 frames per second on a 24 by 1 grid, a time of 3.05 gives frame
 * 30, which wraps to 6, so the offset is (0.25, 0).
 */
using UnityEngine;

public class tilesAnimations : MonoBehaviour {

	public float uvAnimationTileX = 24f;
	public float uvAnimationTileY = 1f;
	public float framesPerSecond = 10f;
	
	void Update () {
		float index = (int)(Time.time * framesPerSecond);
		index = index % (uvAnimationTileX * uvAnimationTileY);
		Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		float uIndex = index % uvAnimationTileX;
		float vIndex =  (int)(index / uvAnimationTileX);
		// V is counted from the top row because texture v starts at the bottom.
		Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", size);
	}
}
