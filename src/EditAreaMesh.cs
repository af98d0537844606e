/*
 * Builds and updates a flat ring mesh that outlines a circular area on the terrain. InitMesh
 * creates a strip of inner and outer vertex pairs, all at the origin, joined by two triangles per
 * segment, and adds a filter and a renderer. UpdateSkillArea places each pair around the given
 * center at the given radius, follows the terrain height, tints the ring and shows it.
 * HideEditArea turns the renderer off.
 */
using UnityEngine;

public class EditAreaMesh : MonoBehaviour {


    public Material _material;

    Mesh mesh;

	private ClGame game;
	
	private int drawRangeMeshSegment = 36;

	// Use this for initialization
	void Start () {
		game = ClGame.Instance();
        InitMesh();
	}	
		
    void InitMesh()
    {
        //구와 비슷한 형태와 텍스쳐 적용을 위해 mesh를 직접만들어 넣어줌.
        int vertex_coount = (drawRangeMeshSegment + 1) * 2;
        // 36 segments need 37 vertex pairs (74 vertices), because the last pair closes the ring at
        // the first pair's angle; 36 × 6 gives 216 indices.
        int ind_count = drawRangeMeshSegment * 3 * 2;

        var duv = 1.0f / (drawRangeMeshSegment);

        Vector3[] m_vertices = new Vector3[vertex_coount];
        Vector2[] m_uv = new Vector2[vertex_coount];
        int[] m_indices = new int[ind_count];
        Color[] m_colors = new Color[vertex_coount];

        int ind_index = 0;
        for (int i = 0; i <= drawRangeMeshSegment; ++i)
        {
            m_vertices[i * 2] = new Vector3(0, 0, 0); 
            m_vertices[i * 2+1] = new Vector3(0, 0, 0);
            
            m_colors[i * 2] = Color.white;
            m_colors[i * 2 + 1] = Color.white;
            
            // U runs from 0 to 1 around the ring and V is 0 on one edge and 1 on the other, so the
            // texture wraps once around the ring.
            m_uv[i * 2] = new Vector2(duv * i,0f);
            m_uv[i * 2 + 1] = new Vector2(duv * i,1f);

            // The last pair has no next pair to join to, so it adds no triangles.
            if (i != drawRangeMeshSegment)
            {
                // A quad from pair i to pair i + 1, made of two triangles with even indices on one
                // edge and odd indices on the other.
                m_indices[ind_index] = i * 2 + 1;
                m_indices[ind_index + 1] = i * 2;
                m_indices[ind_index + 2] = (i + 1) * 2 + 1;

                m_indices[ind_index + 3] = i * 2;
                m_indices[ind_index + 4] = (i + 1) * 2;
                m_indices[ind_index + 5] = (i + 1) * 2 + 1;

                ind_index += 3 * 2;
            }
        }

        mesh = new Mesh();
        mesh.vertices = m_vertices;
        mesh.uv = m_uv;
        mesh.triangles = m_indices;
        mesh.colors = m_colors;

        MeshFilter filter = gameObject.AddComponent("MeshFilter") as MeshFilter;
        MeshRenderer renderer = gameObject.AddComponent("MeshRenderer") as MeshRenderer;
        renderer.material = _material;
        filter.mesh = mesh;
    }
	
    public void UpdateSkillArea(Vector3 pos, float range , float line_width, Color color)
    {
        // Uses the mesh and game set in Start, so it must not run before Start.
        renderer.enabled = true;
        // Two start points lie straight toward -z from the center, at range plus or minus half the
        // line width. With center z 10, range 5 and width 1, they sit at z 5.5 and 4.5.
        Vector2 dr1 = new Vector2(pos.x, pos.z - range + line_width * 0.5f);
        Vector2 dr2 = new Vector2(pos.x, pos.z - range - line_width * 0.5f);
        Vector2 base1 = new Vector2(pos.x, pos.z);
        
        Vector3[] m_vertices = mesh.vertices;
        Color[] m_colors = mesh.colors;
        
        float rot_angle = 0;
        // 360 / 36 gives 10 degrees per step, so the 37th pair lands at 360 degrees, on top of the
        // first.
        float rot_gap = 360f / drawRangeMeshSegment ;
        
        for (int i = 0; i <= drawRangeMeshSegment; ++i)
        {
            Vector2 v1 = ClHelper.RotateByAngleV2D(dr1, base1, rot_angle * Mathf.Deg2Rad);
            Vector2 v2 = ClHelper.RotateByAngleV2D(dr2, base1, rot_angle * Mathf.Deg2Rad);

            // Each vertex sits 0.1 above the terrain at its own spot, so the ring follows slopes.
            float height1 = game.GetTerrainHeight(v1.x, v1.y) + 0.1f;
            float height2 = game.GetTerrainHeight(v2.x, v2.y) + 0.1f;

            m_vertices[i * 2] = new Vector3(v1.x , height1 , v1.y);
            m_vertices[i * 2 + 1] = new Vector3(v2.x , height2 , v2.y);

            m_colors[i * 2] = color;
            m_colors[i * 2 + 1] = color;

            rot_angle += rot_gap;
        }

        mesh.vertices = m_vertices;
        mesh.colors = m_colors;
        // Recomputing the bounds makes culling use the moved vertices rather than the all-origin
        // bounds from InitMesh.
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }
    
    public void HideEditArea()
    {
        if (renderer)
        {
            renderer.enabled = false;
        }
    }
}
