/*
 * One point with a radius and color; the constructor sets all three fields.
 */
using UnityEngine;

public class TubeVertex {
	
	public Vector3 point = Vector3.zero;
	public float radius = 1f;
	public Color color = Color.white;

	public TubeVertex (Vector3 pt, float r, Color c)
	{
		point = pt;
		radius = r;
		color = c;
	
	}
}
