/*
 * Holds fog-calculation, unit image and floating-display data types, and the ClGameUI component.
 * Each frame, ClGameUI looks up the controlled unit's target in game.dicUnits. It then asks ClGame
 * to draw a selection image scaled to that target, or at zero size when there is none. It also
 * offers GL line drawing with lineMaterial.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FogTileCornerInfo {
	public bool bAlphaAnim = false;
	public float targetAlpha = 0;
	public float currentAlpha = 0.8f;
};

public class FogCalcLineNode {
	public int x;
	public int width;
	public int val;
	public FogCalcLineNode next;
};

public class FogCalcRow {
	public int y;
	public List<FogCalcLineNode> listCalcNode;
	public int nodeCount;
	
	public FogCalcRow() {
		listCalcNode = new List<FogCalcLineNode>();
		nodeCount = 0;
	}
	
	public void AddValue(int x, int width, int val) {
	}
};

public class FogCalcInfo {
	public int rowCount;
	public List<FogCalcRow> listCalcRow;
	
	public FogCalcInfo() {
		listCalcRow = new List<FogCalcRow>();
		rowCount = 0;
	}
	
	/// <summary>
	/// Returns the row whose y matches, searching linearly. Otherwise it appends and returns a new
	/// row with one node covering x 0 to initWidth with value 0.
	/// </summary>
	public FogCalcRow GetCalcRow(int y, int initWidth) {
		foreach (FogCalcRow calcRow in listCalcRow) {
			if (calcRow.y == y) {
				return calcRow;
			}
		}
		
		FogCalcRow newCalcRow = new FogCalcRow();
		newCalcRow.y = y;
		FogCalcLineNode newCalcNode = new FogCalcLineNode();
		newCalcNode.x = 0;
		newCalcNode.width = initWidth;
		newCalcNode.val = 0;
		newCalcRow.listCalcNode.Add(newCalcNode);
		
		listCalcRow.Add(newCalcRow);
		
		return newCalcRow;
	}
}

public class UnitUIImageInfo {
	public string portraitImageName;
	public string[] skillImageNames = new string[6];
}

public class UnitUIImage {
	public bool loaded;
	public Texture2D imagePortrait;
	public Texture2D[] skillImages = new Texture2D[6];
}

public class UINumDisplay {
	public ENumDisplayType type;
	public int unitID;
	public Vector3 lastPos;
	public Color color;
	public int[] num = new int[8];
	public int num_count;
	public float xOffset;
	
	public float anim_end_time = 0.8f;
	public float anim_time;
}

public class UIImoticon {
	public EImoticonType type;
	public int unitID;
	public Vector3 lastPos;
	
	public float anim_end_time = 0.8f;
	public float anim_time;
}

public class ClGameUI : MonoBehaviour {
	[NonSerialized] public ClGame game;
	
	// Use this for initialization
	void Start () {
		game = GetComponent<ClGame>();
	}
	
	// Update is called once per frame
	void Update () {
		DrawTargetSelectMesh(game.currentControlUnit);
	}

	public Material lineMaterial;
	
	public void DrawGuideLine(Vector2 a, Vector2 b, Color color) {
		// SetPass must come before GL.Begin so the lines use lineMaterial; the coordinates are
		// passed as given, with z fixed at 0.
		lineMaterial.SetPass(0);

		GL.Begin(GL.LINES);

		GL.Color(color);
		GL.Vertex3(a.x, a.y, 0);
		GL.Vertex3(b.x, b.y, 0);
		
		GL.End();		
	}

	public void DrawGuideLine2(Vector3 a, Vector3 b, Color color) {
		lineMaterial.SetPass(0);

		GL.Begin(GL.LINES);

		GL.Color(color);
		GL.Vertex3(a.x, a.y, a.z);
		GL.Vertex3(b.x, b.y, b.z);
		
		GL.End();
	}
	
	public float selectionScale = 3.0f;
	
	void DrawTargetSelectMesh(ClUnit playerUnit) {
		// With no controlled unit, nothing is drawn or cleared.
		if (playerUnit) {
			ClUnit targetUnit;
			game.dicUnits.TryGetValue(playerUnit.targetID, out targetUnit );
			
			if (targetUnit) {
				float unitScale = targetUnit.unitRadius;
				// The size is the target's unitRadius times selectionScale on every axis; a radius
				// of 1.5 gives 4.5.
				Vector3 posScale = new Vector3(unitScale, unitScale, unitScale) * selectionScale;
				
				game.DrawSelectionImg(targetUnit.myTransform.position, posScale);
			} else {
				// A zero position and scale are sent when the target ID is not in dicUnits.
				game.DrawSelectionImg(Vector3.zero, Vector3.zero);
			}
		}
	}
}
