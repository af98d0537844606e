/*
 * Tracks whether this terrain patch is on screen. It finds the ClGame on the object tagged
 * GameManager, then adds itself to or removes itself from that game's in-sight patch list as its
 * renderer's visibility changes.
 */
using UnityEngine;

public class ClTerrainPatch : MonoBehaviour {

	public int indexX;
	public int indexZ;
	public float startX;
	public float startZ;
	public float fogUpdateTime = 0;
	
	[System.NonSerialized]
	public ClGame game;
	
	[System.NonSerialized]
	public Mesh myMesh;
	
	[System.NonSerialized]
	public Vector3[] verts;
	
	[System.NonSerialized]
	public Color[] colors;
	
	// Use this for initialization
	void Start () {
		game = GameObject.FindWithTag("GameManager").GetComponent<ClGame>();
	}

	void OnBecameVisible() {
		game.listInSightTerrainPatch.Add(this);
	}
	
	void OnBecameInvisible() {
		game.listInSightTerrainPatch.Remove(this);
	}
}
