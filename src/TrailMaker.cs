using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Weapon trail. While Emit is on, the object's position and up direction are sampled into
/// sections each frame; a ribbon mesh in world space joins them and fades out as they age. A faster
/// animation (animationSpeed) makes a shorter trail.
/// </summary>
public class TrailMaker : MonoBehaviour
{
	public Material material;
	public float height = 1.0f;
	public float time = 0.3f;
	public float minDistance = 0.05f;
	
	[System.NonSerialized]
	public bool Emit = false;
	[System.NonSerialized]
	public float animationSpeed = 1.0f;
	
	private List<ClTrailSection> sections = new List<ClTrailSection>();
	private Transform myTransform;
	private GameObject trailObj;
	private Mesh mesh;
	
	void Awake()
	{
		myTransform = transform;
		
		// The ribbon lives in world space, so its object is not a child of the moving weapon.
		trailObj = new GameObject(name + " Trail");
		MeshFilter filter = trailObj.AddComponent<MeshFilter>();
		MeshRenderer meshRenderer = trailObj.AddComponent<MeshRenderer>();
		meshRenderer.material = material;
		mesh = new Mesh();
		filter.mesh = mesh;
	}
	
	void OnDestroy()
	{
		if(trailObj != null)
			Destroy(trailObj);
	}
	
	void OnDisable()
	{
		sections.Clear();
		if(mesh != null)
			mesh.Clear();
	}
	
	void LateUpdate()
	{
		float now = Time.time;
		float lifeTime = (animationSpeed > 0f) ? time / animationSpeed : time;
		
		// Sections are kept newest first; the old ones drop off the end.
		while(sections.Count > 0 && now > sections[sections.Count - 1].time + lifeTime)
		{
			sections.RemoveAt(sections.Count - 1);
		}
		
		if(Emit)
		{
			Vector3 position = myTransform.position;
			if(sections.Count == 0 || (sections[0].point - position).sqrMagnitude > minDistance * minDistance)
			{
				ClTrailSection section = new ClTrailSection(position, now);
				section.upDir = myTransform.rotation * Vector3.up;
				sections.Insert(0, section);
			}
		}
		
		BuildMesh(now, lifeTime);
	}
	
	private void BuildMesh(float now, float lifeTime)
	{
		mesh.Clear();
		
		int count = sections.Count;
		if(count < 2)
			return;
		
		Vector3[] vertices = new Vector3[count * 2];
		Color[] colors = new Color[count * 2];
		Vector2[] uv = new Vector2[count * 2];
		int[] triangles = new int[(count - 1) * 6];
		
		for(int i = 0; i < count; i++)
		{
			ClTrailSection section = sections[i];
			float u = (float)i / (count - 1);
			float alpha = Mathf.Clamp01(1f - (now - section.time) / lifeTime);
			Color color = new Color(1f, 1f, 1f, alpha);
			
			vertices[i * 2] = section.point;
			vertices[i * 2 + 1] = section.point + section.upDir * height;
			colors[i * 2] = color;
			colors[i * 2 + 1] = color;
			uv[i * 2] = new Vector2(u, 0f);
			uv[i * 2 + 1] = new Vector2(u, 1f);
			
			if(i > 0)
			{
				int t = (i - 1) * 6;
				triangles[t] = (i - 1) * 2;
				triangles[t + 1] = (i - 1) * 2 + 1;
				triangles[t + 2] = i * 2;
				triangles[t + 3] = i * 2;
				triangles[t + 4] = (i - 1) * 2 + 1;
				triangles[t + 5] = i * 2 + 1;
			}
		}
		
		mesh.vertices = vertices;
		mesh.colors = colors;
		mesh.uv = uv;
		mesh.triangles = triangles;
	}
}
