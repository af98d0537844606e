/*
 * Builds and maintains the map's tile grids, turret placement, editor overlays and fog of war.
 * InitMapData sizes the small-tile grid, the fog corner grid and a table of precomputed distances,
 * then fills tile flags from a file or stage data. AnalyseMapInit finds terrain patches by raycast
 * and indexes them. SpawnTurret marks tiles as blocked and registers turrets with team lists and
 * nexuses. Each frame, UpdateFogOfWar moves the alpha at each fog corner toward a target set by
 * the current team's unit sight, then rebuilds the fog meshes of patches in sight on a timer.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using Vectrosity;
using DigitalOpus.MB.Core;
using P31RestKit;

public partial class ClGame : MonoBehaviour {
    /// <summary>
    /// Creates a turret from stage data at the centre of its small tile. It then applies any
    /// nonzero stat overrides, gives it an ID and registers it with the team lists and a nexus. It
    /// returns the new GameObject, or null if the instantiated object is null.
    /// </summary>
    public GameObject SpawnTurret(TurretInfo ti)
    {
        UnitInfo unitInfo = ClGlobal.GetUnitInfo(ti.unitID);
        // The tile index becomes the world centre of that small tile; with smallTileSize 2, posX 3
        // gives 3*2+1 = 7.
        Vector3 pos = new Vector3(ti.posX * smallTileSize + halfSmallTileSize, 0f, ti.posZ * smallTileSize + halfSmallTileSize);
        pos.y = GetTerrainHeight(pos.x, pos.z);

        string prefabName = unitInfo.prefabName;

        GameObject createObject = (GameObject)Instantiate(Resources.Load(prefabName), pos, Quaternion.identity);
        if (createObject == null) return null;

        ClTurret turret = createObject.GetComponent<ClTurret>();
        turret.turretInfo = ti;
        turret.teamType = ti.teamType;
        turret.unitID = ti.unitID;
        turret.ApplyUpgradeValueForTurret(ti.upgradeRangeLevel, ti.upgradeAttackDamageLevel, ti.upgradeDefenseLevel);
        CapsuleCollider cap = turret.GetComponent<CapsuleCollider>();
        if (cap) turret.unitRadius = cap.radius;
		// Sets the structure bit on the turret's tile. SaveTileInfo strips this bit, so it only
		// exists at runtime.
		smallTileInfo[ti.posZ, ti.posX].pathType |= EPathType.PT_BLOCK_STRUCTURE;
		// A zero in TurretInfo means keep the prefab's value. Damage goes to AD or AP depending on
		// the turret's base attack type.
		if (ti.damage != 0)
		{
			if (turret.baseAttackType == EBaseAttackType.BAT_PHYSICAL) turret.AD = ti.damage;
			else if (turret.baseAttackType == EBaseAttackType.BAT_MAGICAL) turret.AP = ti.damage;	
		}
		if (ti.armor != 0) turret.armor = ti.armor;
		if (ti.magicResist != 0) turret.magicResist = ti.magicResist;
		if (ti.attackSpeed != 0) turret.attackSpeed = ti.attackSpeed;
		
		// IDs come from the shared produceIndex counter; Dictionary.Add throws if the same ID were
		// ever reused.
		turret.ID = produceIndex++;
		dicUnits.Add(turret.ID, turret);
        
		if (turret.teamType == ETeamType.TT_BLUE)
		{
            createObject.tag = "BlueUnit";
            createObject.layer = 22;
			createObject.name = "Blue_" + ti.unitID;
            listUnitTeamBlue.Add(turret);
            listTurretTeamBlue.Add(turret);
            // Only blue turrets get ApplyTurretStrategy and insideFogReveal; the red branch sets
            // neither.
            turret.ApplyTurretStrategy();
            turret.insideFogReveal = true;
			// In Challenge or PvP mode every turret of the team links to the first nexus on lane
			// 1, whatever its campType. Only outside those modes does a CAMP turret go to the
			// second nexus, and only if one exists.
			if (ti.campType == TurretInfo.CAMPTYPE.HQ || (HQ.instance != null && HQ.instance.gameMode == GameMode.Challenge))
			{
				blueNexus.linkTurretList.Add(turret);
				blueNexus.campType = ti.campType;
				blueNexus.lane = 1;
			}
			else if (ti.campType == TurretInfo.CAMPTYPE.HQ || (HQ.instance != null && HQ.instance.gameMode == GameMode.PvP))
			{
				blueNexus.linkTurretList.Add(turret);
				blueNexus.campType = ti.campType;
				blueNexus.lane = 1;
			}
			else if (ti.campType == TurretInfo.CAMPTYPE.CAMP && blueNexus2 != null)
			{
				blueNexus2.linkTurretList.Add(turret);
				blueNexus2.campType = ti.campType;
				blueNexus2.lane = 2;
			}
		}
		else if (turret.teamType == ETeamType.TT_RED)
		{
            createObject.tag = "RedUnit";
            createObject.layer = 23;
			createObject.name = "Red_" + ti.unitID;
            listUnitTeamRed.Add(turret);
            listTurretTeamRed.Add(turret);
			if (ti.campType == TurretInfo.CAMPTYPE.HQ || (HQ.instance != null && HQ.instance.gameMode == GameMode.Challenge))
			{
				redNexus.linkTurretList.Add(turret);
                redNexus.campType = ti.campType;
				redNexus.lane = 1;
			}
			else if (ti.campType == TurretInfo.CAMPTYPE.HQ || (HQ.instance != null && HQ.instance.gameMode == GameMode.PvP))
			{
				redNexus.linkTurretList.Add(turret);
				redNexus.campType = ti.campType;
				redNexus.lane = 1;
			}
			else if (ti.campType == TurretInfo.CAMPTYPE.CAMP && redNexus2 != null)
			{
				redNexus2.linkTurretList.Add(turret);
				redNexus2.campType = ti.campType;
				redNexus2.lane = 2;
			}
		}

        // InitData runs before the tile indices, unit type, HP bar and minimap icon are set on the
        // turret.
        turret.InitData();
        turret.smallTileIndexX = ti.posX;
        turret.smallTileIndexZ = ti.posZ;
        turret.unitType = EUnitType.UT_TURRET;
        turret.InitHpBar(turret.teamType, inGameUiHpPanelTransform);
        CreateMinimapIcon(turret, UNIT_TYPE.TURRET, turret.teamType);

        return createObject;
    }

    /// <summary>
    /// Nexuses are spawned before turrets because SpawnTurret dereferences blueNexus and redNexus
    /// to add the turret to their link lists.
    /// </summary>
    void InitStageData(int stageID)
    {
        InitStageInfo(stageID);
        foreach(NexusInfo ni in currentStageInfo.listNexusInfo)   SpawnNexus(ni);
        foreach(TurretInfo ti in currentStageInfo.listTurretInfo) SpawnTurret(ti);
    }

    /// <summary>
    /// Adds a ClTerrainPatch to every object tagged Terrain, then samples one point per patch-sized
    /// cell of the tile grid. Each patch hit by a downward ray gets its tile and world origin, and
    /// is stored under GetPatchID and in listTerrainPatch.
    /// </summary>
    void AnalyseMapInit()
    {
        GameObject[] terrainPatches = GameObject.FindGameObjectsWithTag("Terrain");
        foreach(GameObject patch in terrainPatches) patch.AddComponent<ClTerrainPatch>();

        int widthCount  = tileWidthNum / patchSize;
        int heightCount = tileHeightNum / patchSize;
        for (int z=0; z < heightCount; z++)
        {
            // Sample point inside the cell; with tileHeight 2 and patchSize 4, z=1 gives 1*2*4 + 2
            // = 10.
            float cornerZ = (z * tileHeight * patchSize) + (patchSize * 0.5f);
            for (int x=0; x < widthCount; x++)
            {
                float cornerX = (x * tileWidth * patchSize) + (patchSize * 0.5f);

                // A single power-of-two bit, so the ray only hits colliders on one physics layer.
                int bitMask = 1024 * 1024;
                Vector3 checkPos = new Vector3(cornerX, 0f, cornerZ);
                Ray ray = new Ray(checkPos + (Vector3.up * 1000f), Vector3.down);
                RaycastHit hit; Physics.Raycast(ray, out hit, Mathf.Infinity, bitMask);
                // Cells whose ray misses are skipped, so those areas get no patch entry and no fog
                // mesh. dicTerrainPatch.Add throws if two cells map to the same patch ID.
                if (hit.collider)
                {
                    ClTerrainPatch tp = hit.collider.gameObject.GetComponent<ClTerrainPatch>();
                    tp.indexX  = x * patchSize;
                    tp.indexZ  = z * patchSize;
                    tp.startX  = x * tileWidth  * patchSize;
                    tp.startZ  = z * tileHeight * patchSize;
                    int tileID = GetPatchID(cornerX, cornerZ);
                    dicTerrainPatch.Add(tileID, tp);
                    listTerrainPatch.Add(tp);
                  
                    if( fogUseOn ) InitFogMesh(tp);
                }
            }
        }
    }

    /// <summary>
    /// Must run before anything that indexes smallTileInfo or the fog corners. smallTileInfo is
    /// only allocated when null, so an existing grid keeps its flags. The corner grid and the
    /// distance table are rebuilt on every call.
    /// </summary>
    void InitMapData()
    {
        smallTileWidthNum  = tileWidthNum  * smallDividePer;
        smallTileHeightNum = tileHeightNum * smallDividePer;

        // Lookup of distances from the centre of the origin tile to each tile offset within sight
        // range, stored at [z+preCalcSightRange, x+preCalcSightRange].
        tileDistanceInfo = new TileDistanceInfo[31,31];// -15 ~ 15
        Vector2 center = new Vector2(halfSmallTileSize, halfSmallTileSize);
        Vector2[] cornerPos = new Vector2[4];
        for(int z=-15; z <= preCalcSightRange; z++)
        {
            for(int x=-15; x <= preCalcSightRange; x++)
            {
                tileDistanceInfo[z+preCalcSightRange, x+preCalcSightRange] = new TileDistanceInfo();
                Vector2 pos = new Vector2(x * smallTileSize + halfSmallTileSize, z * smallTileSize + halfSmallTileSize);
                // centre_dist is centre to centre. corner_dist holds the distance to each of the
                // tile's four corners, in the order (-x,-z), (+x,-z), (-x,+z), (+x,+z).
                tileDistanceInfo[z+preCalcSightRange, x+preCalcSightRange].center_dist = (pos - center).magnitude;
                cornerPos[0] = new Vector2(pos.x - halfSmallTileSize, pos.y - halfSmallTileSize);
                cornerPos[1] = new Vector2(pos.x + halfSmallTileSize, pos.y - halfSmallTileSize);
                cornerPos[2] = new Vector2(pos.x - halfSmallTileSize, pos.y + halfSmallTileSize);
                cornerPos[3] = new Vector2(pos.x + halfSmallTileSize, pos.y + halfSmallTileSize);
                for(int p=0; p < 4; p++) tileDistanceInfo[z+preCalcSightRange, x+preCalcSightRange].corner_dist[p] = (cornerPos[p] - center).magnitude;
            }
        }

        if( smallTileInfo == null )
        {
            smallTileInfo = new SmallTileInfo[smallTileHeightNum, smallTileWidthNum];
            for(int z=0; z < smallTileHeightNum; z++)
            {
                for(int x=0; x < smallTileWidthNum; x++)
                {
                    smallTileInfo[z,x] = new SmallTileInfo();
                }
            }
        }

        // Fog alpha is kept per tile corner, so each axis has one more entry than there are tiles.
        fogTileCornerInfoCurrent = new FogTileCornerInfo[smallTileHeightNum+1, smallTileWidthNum+1];
        for(int z=0; z <= smallTileHeightNum; z++)
        {
            for(int x=0; x <= smallTileWidthNum; x++)
            {
                fogTileCornerInfoCurrent[z,x] = new FogTileCornerInfo();
            }
        }

        // The editor reads blocking flags from the saved .TileInfo file; play mode takes them from
        // the stage instead.
        if( isEditorMode ) LoadTileInfo();
        else               InitStageMapData(stageID);
    }

    public float GetWorldMapWidth()
    {
        // Total map extent in world units: small-tile count times small-tile size.
        return smallTileWidthNum * smallTileSize;
    }

    public float GetWorldMapHeight()
    {
        return smallTileHeightNum * smallTileSize;
    }

    public void CreateBlockViewAll()
    {
        foreach(KeyValuePair<int, ClTerrainPatch> kv in dicTerrainPatch)
        {
            CreateBlockView(kv.Value);
        }
    }

    public void DestroyBlockViewAll()
    {
        foreach(KeyValuePair<int, ClTerrainPatch> kv in dicTerrainPatch)
        {
            DestroyBlockView(kv.Value);
        }
    }

    /// <summary>
    /// Builds a coloured overlay mesh for one patch with two triangles per small tile. The child
    /// object's name encodes the patch indices so DestroyBlockView can find it by name.
    /// </summary>
    void CreateBlockView(ClTerrainPatch tp)
    {
        string blockName = "BlockView(" + tp.indexZ + ")(" + tp.indexX + ")";
        GameObject blockView = new GameObject(blockName);
        blockView.transform.parent   = tp.transform;
        blockView.transform.rotation = tp.transform.rotation;

        MeshFilter filter      = blockView.AddComponent<MeshFilter>();
        MeshRenderer  renderer = blockView.AddComponent<MeshRenderer>();

        Mesh m = filter.mesh;
        m.Clear();
        // Example: patchSize 4 and smallDividePer 3 give 12x12 = 144 tiles, so the arrays hold 864
        // entries.
        int widthCount  = patchSize * smallDividePer;
        int heightCount = patchSize * smallDividePer;

        Vector3[] newVertices = new Vector3[widthCount * heightCount * 6];
        Vector2[] newUV       = new Vector2[widthCount * heightCount * 6];
        Color[] newColors     = new Color[widthCount * heightCount * 6];
        int[]   newTriangles  = new int[widthCount * heightCount * 6];
        Vector3[] cornerPos = new Vector3[4];
        int index = 0;

        for (int z=0; z < heightCount; z++)
        {
            for (int x=0; x < widthCount; x++)
            {
                // Converts the local tile loop index into the global small-tile index used by
                // smallTileInfo.
                int indexX = x + (tp.indexX*smallDividePer);
                int indexZ = z + (tp.indexZ*smallDividePer);

                cornerPos[0] = new Vector3(tp.startX + (x * smallTileSize)      , 0f, tp.startZ + (z * smallTileSize)      );
                cornerPos[1] = new Vector3(tp.startX + ((x+1) * smallTileSize)  , 0f, tp.startZ + (z * smallTileSize)      );
                cornerPos[2] = new Vector3(tp.startX + (x * smallTileSize)      , 0f, tp.startZ + ((z+1) * smallTileSize)  );
                cornerPos[3] = new Vector3(tp.startX + ((x+1) * smallTileSize)  , 0f, tp.startZ + ((z+1) * smallTileSize)  );

                for(int i=0;i<4;i++)
                {
                    // Each corner sits 0.1 above the sampled terrain so the overlay does not sink
                    // into the ground.
                    cornerPos[i].y = GetTerrainHeight(cornerPos[i].x, cornerPos[i].z) + 0.1f;
                }

                // Vertices are not shared; each quad writes its own six, as triangles (c0,c2,c3)
                // and (c0,c3,c1).
                newVertices[index    ] = cornerPos[0];
                newVertices[index + 1] = cornerPos[2];
                newVertices[index + 2] = cornerPos[3];
                newVertices[index + 3] = cornerPos[0];
                newVertices[index + 4] = cornerPos[3];
                newVertices[index + 5] = cornerPos[1];
        
                for (int i=0; i < 6; i++)
                {
                    EPathType type = smallTileInfo[indexZ, indexX].pathType;

                    // When several bits are set, the first match wins: object red, structure
                    // yellow, unit magenta, door grey, and black for open.
                    if( IsObjectBlockType(type) == true )
                    {
                       newColors[index + i] = Color.red;
                    }
                    else if( IsStructureBlockType(type) == true )
                    {
                        newColors[index + i] = Color.yellow;
                    }
                    else if( IsUnitBlockType(type) == true )
                    {
                        newColors[index + i] = Color.magenta;
                    }
                    else if( IsDoorBlockType(type) == true )
                    {
                        newColors[index + i] = Color.grey;
                    }
                    else
                    {
                        newColors[index + i] = Color.black;
                    }
                }

                for (int i=0; i < 6; i++)
                {
                    // UVs are world X/Z, so the material tiles by world position rather than per
                    // quad.
                    newUV[index + i] = new Vector2(newVertices[index + i].x, newVertices[index + i].z);
                }

                // Since vertices are unshared, each triangle index equals its vertex index.
                newTriangles[index    ] = index;
                newTriangles[index + 1] = index + 1;
                newTriangles[index + 2] = index + 2;
                newTriangles[index + 3] = index + 3;
                newTriangles[index + 4] = index + 4;
                newTriangles[index + 5] = index + 5;
                index += 6;
            }
        }

        m.vertices  = newVertices;
        m.triangles = newTriangles;
        m.colors    = newColors;
        m.uv        = newUV;
        m.RecalculateNormals();
        m.RecalculateBounds();

        renderer.castShadows    = false;
        renderer.receiveShadows = false;
        renderer.material       = editorBlockMaterial;
    }

    bool IsObjectBlockType(EPathType pathType)
    {
        // True when the object-block bit is set, regardless of any other bits; the three helpers
        // below work the same way with their own bit.
        int type = (int)(pathType & EPathType.PT_BLOCK_OBJ);
        return type > 0 ? true : false;
    }

    bool IsStructureBlockType(EPathType pathType)
    {
        int type = (int)(pathType & EPathType.PT_BLOCK_STRUCTURE);
        return type > 0 ? true : false;
    }

    bool IsUnitBlockType(EPathType pathType)
    {
        int type = (int)(pathType & EPathType.PT_BLOCK_UNIT);
        return type > 0 ? true : false;
    }

    bool IsDoorBlockType(EPathType pathType)
    {
        int type = (int)(pathType & EPathType.PT_BLOCK_DOOR);
        return type > 0 ? true : false;
    }

    /// <summary>
    /// Looks the overlay up by the same name CreateBlockView gives it; Destroy is deferred by Unity
    /// until the end of the frame.
    /// </summary>
    void DestroyBlockView(ClTerrainPatch tp)
    {
        string blockName = "BlockView(" + tp.indexZ + ")(" + tp.indexX + ")";
        GameObject block = GameObject.Find(blockName);
        if (block) Destroy(block);
    }

    /// <summary>
    /// Rebuilds the overlay of the patch containing the world point. Points outside any registered
    /// patch are ignored.
    /// </summary>
    public void UpdateBlockView(float x, float z)
    {
        int tileID = GetPatchID(x, z);
        ClTerrainPatch tp;
        dicTerrainPatch.TryGetValue(tileID, out tp);
        if (!tp) return;
        DestroyBlockView(tp);
        CreateBlockView(tp);
    }

    /// <summary>
    /// Only active objects are found by FindObjectsOfType. Renderers on children are switched too,
    /// whatever the children's own layers.
    /// </summary>
    void HideObjectAll()
    {
        UnityEngine.Object[] objects = FindObjectsOfType(typeof(GameObject));
        foreach (GameObject obj in objects)
        {
            if (obj.layer == 19)
            {
                MeshRenderer[] renderers = obj.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer renderer in renderers) renderer.enabled = false;
            }
        }
    }

    void UnhideObjectAll()
    {
        UnityEngine.Object[] objects = FindObjectsOfType(typeof(GameObject));
        foreach (GameObject obj in objects)
        {
            if (obj.layer == 19)
            {
                MeshRenderer[] renderers = obj.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer renderer in renderers) renderer.enabled = true;
            }
        }
    }

    /// <summary>
    /// Hides every object carrying a turret or nexus component by disabling all of its mesh
    /// renderers; UnhideStructureAll below reverses it.
    /// </summary>
    void HideStructureAll()
    {
        UnityEngine.Object[] objects = FindObjectsOfType(typeof(GameObject));
        foreach (GameObject obj in objects)
        {
            ClTurret turret = obj.GetComponent<ClTurret>();
            if (turret)
            {
                MeshRenderer[] renderers = obj.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer renderer in renderers) renderer.enabled = false;
            }

            ClNexus nexus = obj.GetComponent<ClNexus>();
            if (nexus)
            {
                MeshRenderer[] renderers = obj.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer renderer in renderers) renderer.enabled = false;
            }
        }
    }

    void UnhideStructureAll()
    {
        UnityEngine.Object[] objects = FindObjectsOfType(typeof(GameObject));
        foreach (GameObject obj in objects)
        {
            ClTurret turret = obj.GetComponent<ClTurret>();
            if (turret)
            {
                MeshRenderer[] renderers = obj.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer renderer in renderers) renderer.enabled = true;
            }

            ClNexus nexus = obj.GetComponent<ClNexus>();
            if (nexus)
            {
                MeshRenderer[] renderers = obj.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer renderer in renderers) renderer.enabled = true;
            }
        }
    }

    /// <summary>
    /// Deletes every grid line CreateTerrainGrid may have made, trying all three line sets per row
    /// and column whether or not the small lines were drawn.
    /// </summary>
    void DestroyTerrainGrid()
    {
        if (editorLineAdded)
        {
            int widthCount  = tileWidthNum;
            int heightCount = tileHeightNum;
            int index = 0;
            for (int z=0; z < heightCount; z++)
            {
                GameObject line = GameObject.Find("editorLineX(0)" + index);
                if (line) Destroy(line);
                line = GameObject.Find("editorLineX(1)" + index);
                if (line) Destroy(line);
                line = GameObject.Find("editorLineX(2)" + index);
                if (line) Destroy(line);
                index++;
            }

            index = 0;
            for (int x=0; x < widthCount; x++)
            {
                GameObject line = GameObject.Find("editorLineZ(0)" + index);
                if (line) Destroy(line);
                line = GameObject.Find("editorLineZ(1)" + index);
                if (line) Destroy(line);
                line = GameObject.Find("editorLineZ(2)" + index);
                if (line) Destroy(line);
                index++;
            }

            editorLineAdded = false;
        }
    }

    /// <summary>
    /// Returns the height of the first collider on the terrain layer below (x, z). On a miss, hit
    /// stays default and 0 is returned.
    /// </summary>
    public float GetTerrainHeight(float x, float z)
    {
        Vector3 pos = new Vector3(x, 0f, z);
        Ray ray = new Ray(pos + (Vector3.up * 1000f), Vector3.down);
        RaycastHit hit;
        int bitMask = 1024 * 1024;
        Physics.Raycast(ray, out hit, Mathf.Infinity, bitMask);
        return hit.point.y;
    }

    public float GetTerrainHeightObj(float x, float z)
    {
        Vector3 pos = new Vector3(x, 0f, z);
        Ray ray = new Ray(pos + (Vector3.up * 1000f), Vector3.down);
        RaycastHit hit;
        // Same probe as GetTerrainHeight with one more layer bit in the mask, so objects on that
        // layer are also hit.
        int bitMask = (1024 * 1024) + (512 * 1024);
        Physics.Raycast(ray, out hit, Mathf.Infinity, bitMask);
        return hit.point.y;
    }

    public void OnClickTerrainPosition(Vector3 pos)
    {
        if ( editorEditBlock )
        {
            // Truncation turns a world position into a tile index; with smallTileSize 2, x 7.5
            // gives tile 3.
            int indexX = (int)(pos.x / smallTileSize);
            int indexZ = (int)(pos.z / smallTileSize);
            // Toggles the object-block bit on the clicked tile, then redraws that patch's overlay
            // so the change shows.
            if ( IsBlockedAreaByObject(pos) ) smallTileInfo[indexZ, indexX].pathType &= ~EPathType.PT_BLOCK_OBJ;
            else                              smallTileInfo[indexZ, indexX].pathType |=  EPathType.PT_BLOCK_OBJ;
            UpdateBlockView(pos.x, pos.z);
        }
    }

    /// <summary>
    /// Reads the object bit for the tile under the point. The point must lie inside the grid, or
    /// the array index is out of range.
    /// </summary>
    public bool IsBlockedAreaByObject(Vector3 checkPos)
    {
        int indexX = (int)(checkPos.x / smallTileSize);
        int indexZ = (int)(checkPos.z / smallTileSize);
        int type = (int)(smallTileInfo[indexZ, indexX].pathType & EPathType.PT_BLOCK_OBJ);
        if (type > 0) return true;
        return false;
    }

    /// <summary>
    /// Draws grid lines in the editor, guarded by editorLineAdded so it runs once until
    /// DestroyTerrainGrid clears the flag. Set 0 sits on tile boundaries and is brighter and wider.
    /// With editorSmallLineDraw, sets 1 and 2 are offset by one and two small tiles.
    /// </summary>
    void CreateTerrainGrid()
    {
        if (editorLineAdded == false)
        {
            editorLineAdded = true;

            int   widthCount    = tileWidthNum;
            int   heightCount   = tileHeightNum;

            float   lineHeight  = 0.1f;
            float[] lineColor   = {0.50f, 0.25f, 0.25f };
		    float[] lineMargin  = {0.05f, 0.025f, 0.025f};
            
            int index = 0;
            int lineSetCount = 1;
            if (editorSmallLineDraw == true) lineSetCount = 3;
            for (int z=0; z < heightCount; z++)
            {
                for (int lineNum=0; lineNum < lineSetCount; lineNum++)
                {
                    GameObject line = new GameObject("editorLineX(" + lineNum + ")" + index);
                    line.transform.parent   = myTransform;
                    line.transform.rotation = myTransform.rotation;

                    LineRenderer lineRenderer = line.AddComponent<LineRenderer>();
                    lineRenderer.material         = editorLineMaterial;
                    lineRenderer.useWorldSpace    = true;
                    // One point per large tile; points run from 0 to (count-1)*tileWidth, each
                    // raised 0.1 above the terrain.
                    lineRenderer.SetVertexCount(widthCount);
                    lineRenderer.castShadows      = false;
                    lineRenderer.receiveShadows   = false;
                    // Setting material.color on a renderer's material gives each line its own
                    // material instance, so the alphas do not overwrite each other.
                    lineRenderer.material.color   = new Color(1.0f, 1.0f, 1.0f, lineColor[lineNum]);
                    lineRenderer.SetWidth(lineMargin[lineNum], lineMargin[lineNum]);
                    for (int i=0; i < widthCount; i++)
                    {
                        Vector3 pos = new Vector3((i * tileWidth), 0f, (z * tileHeight) + (smallTileSize * lineNum));
                        pos.y = GetTerrainHeight(pos.x, pos.z) + lineHeight;
                        lineRenderer.SetPosition(i, pos);
                    }
                }
                index++;
            }

            index = 0;
            for (int x=0; x < widthCount; x++)
            {
                for (int lineNum=0; lineNum < lineSetCount; lineNum++)
                {
                    GameObject line = new GameObject("editorLineZ(" + lineNum + ")" + index);
                    line.transform.parent   = myTransform;
                    line.transform.rotation = myTransform.rotation;

                    LineRenderer lineRenderer = line.AddComponent<LineRenderer>();
                    lineRenderer.material   = editorLineMaterial;
                    lineRenderer.useWorldSpace    = true;
                    lineRenderer.SetVertexCount(heightCount);
                    lineRenderer.castShadows      = false;
                    lineRenderer.receiveShadows   = false;
                    lineRenderer.material.color   = new Color(1.0f, 1.0f, 1.0f, lineColor[lineNum]);
                    lineRenderer.SetWidth(lineMargin[lineNum], lineMargin[lineNum]);
                    for (int z=0; z < heightCount; z++)
                    {
                        Vector3 pos = new Vector3((x * tileWidth) + (smallTileSize * lineNum), 0f, (z * tileHeight));
                        pos.y = GetTerrainHeight(pos.x, pos.z) + lineHeight;
                        lineRenderer.SetPosition(z, pos);
                    }
                }
                index++;
            }
        }
    }

    void SaveTileInfo()
    {
        // save tile stats info & debug file for rawdata info
        string levelName   = Application.loadedLevelName;
        string projectPath = Application.dataPath;
        if ( !Directory.Exists(projectPath + "/scene file/RawData") )//For creating RawData directory
        {
            Directory.CreateDirectory(projectPath + "/scene file/RawData");
        }

        string workPath = projectPath + "/scene file/RawData/" + levelName + ".TileInfo";
        // Binary layout: double version, int width, int height, then one int of flags per tile in
        // row-major order, z outer.
        BinaryWriter bw_tileInfo = new BinaryWriter(new FileStream(workPath, FileMode.Create));
        double version = 0.1;
        bw_tileInfo.Write(version);
        bw_tileInfo.Write(smallTileWidthNum);
        bw_tileInfo.Write(smallTileHeightNum);
        for(int depth=0; depth < smallTileHeightNum; depth++)
        {
            for(int width=0; width < smallTileWidthNum; width++)
            {
                // Eliminate structure block and unit block since save data 
                EPathType info = smallTileInfo[depth, width].pathType & ~EPathType.PT_BLOCK_STRUCTURE;
                // Structure and unit bits are placed at runtime by spawned turrets and units, so
                // only static bits such as object and door are stored.
                info = info   & ~EPathType.PT_BLOCK_UNIT;
                bw_tileInfo.Write((int)info);
            }
        }
        bw_tileInfo.Close();

        // Also writes the object-block bits as a 0/1 brace matrix; a 2x2 grid with objects on the
        // diagonal gives "{{1,0},", newline, "{0,1}};".
        string rawDataFilePath = projectPath + "/scene file/RawData/" + levelName + ".txt";
        TextWriter tw_txt = new StreamWriter(new FileStream(rawDataFilePath, FileMode.Create));
        tw_txt.Write("{");
        for(int i=0; i < smallTileHeightNum; i++)
        {
            tw_txt.Write("{");
            for(int j=0; j < smallTileWidthNum; j++)
            {
                if (IsObjectBlockType(smallTileInfo[i,j].pathType) == true)
                {
                    tw_txt.Write("1");
                }
                else
                {
                    tw_txt.Write("0");
                }
                if( j < smallTileWidthNum-1 ) tw_txt.Write(",");
            }
            if( i < smallTileHeightNum-1 ) 
            {
                tw_txt.Write("},");
                tw_txt.Write(tw_txt.NewLine);//linefeed
            }
            else          
            {
                tw_txt.Write("}};");
            }
        }
        tw_txt.Close();
    }
    /// <summary>
    /// Reads the file written by SaveTileInfo back into smallTileInfo. A missing file leaves the
    /// tiles unchanged.
    /// </summary>
    void LoadTileInfo()
    {
        string levelName = Application.loadedLevelName;
        string projectPath = Application.dataPath;
    
        string filePath = projectPath + "/scene file/RawData/" + levelName + ".TileInfo";

        if(File.Exists(filePath) == false)
        {
            return;
        }

        // load tile stats info
        BinaryReader br_tileInfo = new BinaryReader(new FileStream(filePath, FileMode.Open));
        // The version is read first so the stream is positioned at the dimensions.
        double version = br_tileInfo.ReadDouble();
        int    width   = br_tileInfo.ReadInt32();
        int    height  = br_tileInfo.ReadInt32();
        // The loop uses the file's width and height. smallTileInfo must already be allocated at
        // least that large, as InitMapData does before calling this.
        for(int z=0; z < height; z++)
        {
            for(int x=0; x < width; x++)
            {
                int stat = br_tileInfo.ReadInt32();
                smallTileInfo[z, x].pathType = (EPathType)stat;
            }
        }
        br_tileInfo.Close();
    }

    /// <summary>
    /// Packs a signed offset pair into one int; with preCalcSightRange 15, (0,0) gives 15*100+15 =
    /// 1515.
    /// </summary>
    int GetFogTestID(int x, int y)
    {
        return (y+preCalcSightRange)*100 + (x+preCalcSightRange);
    }
    /// <summary>
    /// Each call first resets every corner's target to full fog. It then lowers targets around each
    /// unit in listUnitCurrent and eases the current alphas toward them. Afterwards it refreshes
    /// the sight lists and rebuilds fog meshes of in-sight patches when each patch's timer expires.
    /// Null lists end the call before anything changes.
    /// </summary>
    void UpdateFogOfWar(float deltaTime, ref List<ClUnit> listUnitCurrent,ref List<ClUnit> listUnitEnemy)
    {
        if (listUnitCurrent == null) return;
        if (listUnitEnemy == null) return;

        if(fogUseOn == true)
        {
            //Fog Alpha Change
            if( listFogMesh.Count > 0 && listFogMesh[0].active == false ) FogOnOffInGameTime(true);

            for(int z=0; z < smallTileHeightNum+1; z++)
            {
                for(int x=0; x < smallTileWidthNum+1; x++)
                {

                    fogTileCornerInfoCurrent[z, x].targetAlpha = fogMaxAlpha;
                    if( fogTileCornerInfoCurrent[z, x].currentAlpha > fogTileCornerInfoCurrent[z, x].targetAlpha ||
                        fogTileCornerInfoCurrent[z, x].currentAlpha < fogTileCornerInfoCurrent[z, x].targetAlpha )
                        fogTileCornerInfoCurrent[z, x].bAlphaAnim = true;
                }
            }

            foreach(ClUnit unit in listUnitCurrent)
            {
                // Sight in tiles, plus one, capped at the table radius; sightRange 10 with
                // smallTileSize 2 gives 10/2+1 = 6.
                unitSightRange = (int)(unit.sightRange/(float)smallTileSize) + 1;
                if(unitSightRange > preCalcSightRange) unitSightRange = preCalcSightRange;//View with max view distance
            
                sight100 = unitSightRange;
                sightLevel2 = unitSightRange * fogLevel1_DistanceRatio;

                baseValue = -unitSightRange;
                maxValue  =  unitSightRange;
                cornerZ = 0; cornerX = 0;
                for(int z=baseValue; z <= maxValue; z++)
                {
                    // The minus one shifts to the corner grid. Indices equal to the tile count are
                    // allowed because that grid is one larger per axis.
                    mz = unit.smallTileIndexZ + z - 1;
                    if(mz <  0) continue;
                    if(mz > smallTileHeightNum) continue;
                    cornerZ = z + preCalcSightRange;
                    for (int x=baseValue; x <= maxValue; x++)
                    {
                        int mx = unit.smallTileIndexX + x - 1;
                        if(mx <  0) continue;
                        if(mx > smallTileWidthNum) continue;
                        cornerX = x + preCalcSightRange;

                        // Distance to the lower-left corner of the offset tile, taken from the
                        // table built in InitMapData.
                        float dist = tileDistanceInfo[cornerZ,cornerX].corner_dist[0];
                  
                        // Inside the inner radius the target is the clear alpha fogLevel1_Alpha.
                        // Beyond it the alpha ramps up linearly with distance, capped at
                        // fogMaxAlpha.
                        if( dist < sightLevel2 ) 
                        {
                            fogTileCornerInfoCurrent[mz, mx].targetAlpha = fogLevel1_Alpha;
                        }//near dist
                        else 
                        {
                            // Example: sight100 6, sightLevel2 3, dist 4.5 give (4.5-3)/(6-3) =
                            // 0.5, then add fogLevel2_Alpha.
                            float pastFogAlpha = (dist-sightLevel2)/(sight100-sightLevel2);
                            float newFogAlpha = pastFogAlpha + fogLevel2_Alpha;
                            if(newFogAlpha > fogMaxAlpha) newFogAlpha = fogMaxAlpha;
                            // When units overlap, the lowest target wins, so the clearest sight
                            // for a corner is kept.
                            if (newFogAlpha < fogTileCornerInfoCurrent[mz, mx].targetAlpha) 
                                fogTileCornerInfoCurrent[mz, mx].targetAlpha = newFogAlpha; 
                        }//far dist
                        if( fogTileCornerInfoCurrent[mz, mx].currentAlpha > fogTileCornerInfoCurrent[mz, mx].targetAlpha ||
                            fogTileCornerInfoCurrent[mz, mx].currentAlpha < fogTileCornerInfoCurrent[mz, mx].targetAlpha )
                            fogTileCornerInfoCurrent[mz, mx].bAlphaAnim = true;
                    }//inner for loop end
                }//outer for loop end  
            }//unit for loop end

            //All alpha recovery time
            for(int z=0; z < smallTileHeightNum+1; z++)
            {
                for(int x=0; x < smallTileWidthNum+1; x++)
                {
                    if( fogTileCornerInfoCurrent[z,x].bAlphaAnim == true )
                    {
                        if( fogTileCornerInfoCurrent[z, x].currentAlpha < fogTileCornerInfoCurrent[z, x].targetAlpha )
                        {
                            // Alpha moves by deltaTime per call, one alpha unit per second. On
                            // passing the target it snaps to it and stops animating.
                            fogTileCornerInfoCurrent[z, x].currentAlpha = fogTileCornerInfoCurrent[z, x].currentAlpha + deltaTime;
                            if( fogTileCornerInfoCurrent[z, x].currentAlpha > fogTileCornerInfoCurrent[z, x].targetAlpha )
                            {
                                fogTileCornerInfoCurrent[z, x].currentAlpha = fogTileCornerInfoCurrent[z, x].targetAlpha;
                                fogTileCornerInfoCurrent[z, x].bAlphaAnim = false;
                            }
                        }
                        else
                        {
                            fogTileCornerInfoCurrent[z, x].currentAlpha = fogTileCornerInfoCurrent[z, x].currentAlpha - deltaTime;
                            if( fogTileCornerInfoCurrent[z, x].currentAlpha < fogTileCornerInfoCurrent[z, x].targetAlpha )
                            {
                                fogTileCornerInfoCurrent[z, x].currentAlpha = fogTileCornerInfoCurrent[z, x].targetAlpha;
                                fogTileCornerInfoCurrent[z, x].bAlphaAnim = false;
                            }
                        }
                    }
                }
            }
        }//Fog Alpha Change

        // The sight lists are rebuilt from scratch each call, even when fog is turned off.
        listSightTeamBlue.Clear();
        listSightTeamRed.Clear();
        UpdateInsightList(ref listUnitEnemy, ref listUnitCurrent, ref listSightTeamBlue, ref listSightTeamRed);
        foreach(ClTerrainPatch tp in listInSightTerrainPatch)
        {
            // Each in-sight patch counts down its own timer and rebuilds its fog mesh only when it
            // expires, then waits fogUpdateTimeDelay again.
            tp.fogUpdateTime = tp.fogUpdateTime - deltaTime;
            if(tp.fogUpdateTime < 0)
            {
                tp.fogUpdateTime = fogUpdateTimeDelay;
                UpdateFogMesh(tp);
            }
        }
    }//UpdateFogOfWar end
}
