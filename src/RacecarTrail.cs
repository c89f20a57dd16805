/*
 * The light trail behind a car. While enabled it records where the car goes each frame and drops
 * what is lifeTime seconds old or older, so lifeTime 0 empties the trail. The kept points become
 * a strip in mesh, which the trail object's MeshFilter shows, and the outline of that strip is the
 * path of collider, so a car that touches the trail dies.
 */
using UnityEngine;
using System.Collections.Generic;

public class RacecarTrail : MonoBehaviour {

	public float lifeTime = 4;
	public Mesh mesh;
	public MeshFilter meshFilter;
	public Material trailMaterial;
	public PolygonCollider2D collider;

	const float halfWidth = 0.25f;
	List<Vector2> points = new List<Vector2>();
	List<float> times = new List<float>();

	void Update ()
	{
		Vector2 here = transform.position;
		if (points.Count == 0 || points[points.Count - 1] != here)
		{
			points.Add(here);
			times.Add(Time.time);
		}
		while (times.Count > 0 && Time.time - times[0] >= lifeTime)
		{
			points.RemoveAt(0);
			times.RemoveAt(0);
		}
		BuildStrip();
	}

	void BuildStrip()
	{
		Vector3[] vertices = new Vector3[points.Count * 2];
		Vector2[] outline = new Vector2[points.Count < 2 ? 0 : points.Count * 2];
		List<int> triangles = new List<int>();
		for (int i = 0; i < points.Count; i++)
		{
			Vector2 along = points[Mathf.Min(i + 1, points.Count - 1)] - points[Mathf.Max(i - 1, 0)];
			Vector2 side = along.magnitude > 0 ? new Vector2(-along.y, along.x) * (halfWidth / along.magnitude) : Vector2.zero;
			vertices[i * 2] = points[i] + side;
			vertices[i * 2 + 1] = points[i] - side;
			if (outline.Length > 0)
			{
				outline[i] = vertices[i * 2];
				outline[outline.Length - 1 - i] = vertices[i * 2 + 1];
			}
			if (i > 0)
			{
				triangles.AddRange(new int[] { i * 2 - 2, i * 2 - 1, i * 2, i * 2, i * 2 - 1, i * 2 + 1 });
			}
		}
		if (mesh != null)
		{
			mesh.Clear();
			mesh.vertices = vertices;
			mesh.triangles = triangles.ToArray();
		}
		if (collider != null)
		{
			collider.SetPath(0, outline);
		}
	}

	public void ChangeTrailMaterial(Material mat)
	{
		trailMaterial.mainTexture = mat.mainTexture;
		trailMaterial.color = mat.color;
	}
}
