/*
 * Colors the first four vertices of this object's mesh in turn start, end, start, end, so the mesh
 * needs at least four vertices.
 */
using UnityEngine;

public class Gradient : MonoBehaviour {
	public Color startColor = Color.red;
	public Color endColor = Color.blue;

	void Start () {
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Color[] colors = new Color[mesh.vertices.Length];

		colors[0] = startColor;
		colors[1] = endColor;
		colors[2] = startColor;
		colors[3] = endColor;

		mesh.colors = colors;
	}
}
