/*
 * Draws a circular skill range on the terrain as a border ring plus a filled disc. InitMesh builds
 * the fixed topology once, in Start. UpdateSkillArea then only moves and recolors vertices,
 * following terrain height. HideSkillArea just disables the renderer. Start must run before
 * UpdateSkillArea, which needs both mesh and game.
 */
using UnityEngine;

public class SkillAreaMesh : MonoBehaviour
{
	public Material _material;
    private Mesh mesh;

    private ClGame game;

    /// <summary>
    /// Number of angular slices; with 36, each slice spans 10 degrees.
    /// </summary>
    private int drawRangeMeshSegment = 36;

    private void Start() 
    {
        game = ClGame.Instance();

        InitMesh();
    }

    private void InitMesh()
    {
        // Each of the 37 slice edges, one extra to close the circle, has four vertices: outer
        // border, inner border, a duplicate of the inner border for the disc, and the centre. That
        // gives 148 vertices and 36 × 9 = 324 triangle indices.
        int vertexNum = (drawRangeMeshSegment + 1) * 4;
        int triangleNum = drawRangeMeshSegment * 3 * 3;
		float uvDist = 1.0f / drawRangeMeshSegment;

        Vector3[] _vertices = new Vector3[vertexNum];
        Vector2[] _uvs = new Vector2[vertexNum];
        int[] _triangles = new int[triangleNum];
        Color[] _colors = new Color[vertexNum];

        _vertices = new Vector3[ vertexNum ];
		_uvs = new Vector2[ vertexNum ];
		_triangles = new int[ triangleNum ];
        _colors = new Color[vertexNum];
        
		int triangleCount = 0;
		for(int i = 0 ; i <= drawRangeMeshSegment ; ++i)
		{
			_vertices[i * 4 + 0] = new Vector3( 0, 0, 0 );
			_vertices[i * 4 + 1] = new Vector3( 0, 0, 0 );
			_vertices[i * 4 + 2] = new Vector3( 0, 0, 0 );
			_vertices[i * 4 + 3] = new Vector3( 0, 0, 0 );
            
            _colors[i * 4 + 0] = Color.white;
            _colors[i * 4 + 1] = Color.white;
            _colors[i * 4 + 2] = Color.white;
            _colors[i * 4 + 3] = Color.white;

			// U runs from 0 to 1 around the circle. V runs 0 to 0.1 across the border and 0.1 to 1
			// across the disc, so the material can treat the two differently.
			_uvs[i * 4 + 0] = new Vector2( uvDist * i, 0 );
			_uvs[i * 4 + 1] = new Vector2( uvDist * i, 0.1f );
			_uvs[i * 4 + 2] = new Vector2( uvDist * i, 0.1f );
			_uvs[i * 4 + 3] = new Vector2( uvDist * i, 1 );

			// add triangles
			if(i != drawRangeMeshSegment)
			{
                _triangles[triangleCount + 0] = i * 4 + 0;
				_triangles[triangleCount + 1] = i * 4 + 1;
				_triangles[triangleCount + 2] = i * 4 + 5;
                _triangles[triangleCount + 3] = i * 4 + 0;
                _triangles[triangleCount + 4] = i * 4 + 5;
                _triangles[triangleCount + 5] = i * 4 + 4;
                _triangles[triangleCount + 6] = i * 4 + 3;
                _triangles[triangleCount + 7] = i * 4 + 6;
                _triangles[triangleCount + 8] = i * 4 + 2;
           		
				triangleCount += 9;
			}
		}
        
        mesh = new Mesh();
        mesh.vertices = _vertices;
        mesh.uv = _uvs;
        mesh.triangles = _triangles;
        mesh.colors = _colors;

        MeshFilter mf = gameObject.AddComponent<MeshFilter>();
        MeshRenderer mr = gameObject.AddComponent<MeshRenderer>();
        mr.renderer.material = _material;

        mf.mesh = mesh;

    }
	
	public void UpdateSkillArea(Vector3 pos, float range, float line_width, Color color1, Color color2)
	{
        renderer.enabled = true;

        // p1 lies range + half width from the centre and p2 lies range − half width, both along
        // −z. Rotating them gives the outer and inner border edges.
        Vector2 p1 = new Vector2(pos.x, pos.z - range - line_width * 0.5f);
        Vector2 p2 = new Vector2(pos.x, pos.z - range + line_width * 0.5f);
        Vector2 c = new Vector2(pos.x, pos.z);

        // Every vertex sits 0.1 above the terrain height at its own x,z, so the area follows
        // slopes.
        float cheight = game.GetTerrainHeight(c.x, c.y) + 0.1f;

        Vector3[] vertices = mesh.vertices;
        Color[] colors = mesh.colors;

        float curDegree = 0;
        float addDegree = 360.0f / drawRangeMeshSegment;

        for(int i = 0 ; i <= drawRangeMeshSegment ; ++i)
        {
            Vector2 v1 = ClHelper.RotateByAngleV2D(p1, c, curDegree * Mathf.Deg2Rad);   
            Vector2 v2 = ClHelper.RotateByAngleV2D(p2, c, curDegree * Mathf.Deg2Rad);
            
            float v1Height = game.GetTerrainHeight(v1.x, v1.y) + 0.1f;
            float v2Height = game.GetTerrainHeight(v2.x, v2.y) + 0.1f;
            
            vertices[i * 4 + 0] = new Vector3(v1.x, v1Height, v1.y);
            vertices[i * 4 + 1] = new Vector3(v2.x, v2Height, v2.y);
            // The duplicated inner vertex lets the border keep color1 while the disc starts in
            // color2, with no blend between them.
            vertices[i * 4 + 2] = new Vector3(v2.x, v2Height, v2.y);
            vertices[i * 4 + 3] = new Vector3(c.x, cheight, c.y);
            
            colors[i * 4 + 0] = color1;
            colors[i * 4 + 1] = color1;
            colors[i * 4 + 2] = color2;
            colors[i * 4 + 3] = color2;
            
            curDegree += addDegree;
        }

        mesh.vertices = vertices;
        mesh.colors = colors;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
	}

    public void HideSkillArea()
    {
        renderer.enabled = false;
    }
}
