/*
 * Runs the in-game editor's animation, skill and terrain ("etc") modes, and spawns nexus buildings
 * onto the small-tile grid. Each Init*Mode method sets the camera zoom, the controlled unit, the
 * spare enemy and the grid or block views when its mode is entered. The matching *Process methods
 * run inside the immediate-mode GUI pass and draw the buttons, sliders and toggles that change
 * animation speed, clip selection and tile views. The animation methods share editorAnimPlayMode,
 * editorAnimPlaySpeed and editorCurrentPlayString, and they read speeds from animSpeedDB, which is
 * filled here only in InitEditorAnimMode. SpawnNexus places a building, marks its footprint as
 * blocked in smallTileInfo and, for mission buildings, fills per-tile distances through
 * FloodFillNexusDistance.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class ClGame : MonoBehaviour
{
	/// <summary>
	/// Enters the animation editor. The controlled unit is moved to "Spawn1", or respawned there if
	/// its ID differs from editorTBUnitIndex. All its clips are frozen at speed 0, play mode is set
	/// to STOP with "idle" selected, and the enemy, terrain grid and block views are removed.
	/// </summary>
	private void InitEditorAnimMode()
	{
		// The Count check fills the table once, so re-entering the mode does not rewrite it.
		// DrawAnimationSpeedbutton casts its toolbar index straight to ANIMATION_SPEED, so the
		// enum order must match its label order. For example, picking "50%" (index 5) reads 0.5f
		// here, provided ANIMSPEED_50 has value 5.
		if (this.animSpeedDB.Count == 0)
		{
			this.animSpeedDB[ClGame.ANIMATION_SPEED.ANIMSPEED_200] = 2f;
			this.animSpeedDB[ClGame.ANIMATION_SPEED.ANIMSPEED_175] = 1.75f;
			this.animSpeedDB[ClGame.ANIMATION_SPEED.ANIMSPEED_150] = 1.5f;
			this.animSpeedDB[ClGame.ANIMATION_SPEED.ANIMSPEED_125] = 1.25f;
			this.animSpeedDB[ClGame.ANIMATION_SPEED.ANIMSPEED_100] = 1f;
			this.animSpeedDB[ClGame.ANIMATION_SPEED.ANIMSPEED_50] = 0.5f;
			this.animSpeedDB[ClGame.ANIMATION_SPEED.ANIMSPEED_25] = 0.25f;
			this.animSpeedDB[ClGame.ANIMATION_SPEED.ANIMSPEED_10] = 0.1f;
			this.animSpeedDB[ClGame.ANIMATION_SPEED.ANIMSPEED_5] = 0.05f;
		}
		
		clCamera.zoom = 1.5f;
		
		// The enemy from skill mode is removed because this mode shows only the controlled unit.
		if (editorEnemy)
		{
			DestroyUnit(editorEnemy);
			editorEnemy = null;
		}

		editorAnimPlayMode = ClGame.ANIMPLAY_MODE.STOP;
		editorCurrentPlayString = "idle";
		
		if (currentControlUnit)
		{
			GameObject gameObject = GameObject.Find("Spawn1");
			
			// A different unit was picked in the toolbar, so the old one is destroyed and the new
			// ID is spawned on the blue team instead of being reused.
			if (currentControlUnit.unitID != this.editorTBUnitIndex)
			{
				DestroyUnit(currentControlUnit);
				currentControlUnit = null;
				currentControlUnit = SpawnUnit(editorTBUnitIndex, ETeamType.TT_BLUE, gameObject.transform.position, Quaternion.identity).GetComponent<ClUnit>();
			}
			else
			{
				currentControlUnit.myTransform.position = gameObject.transform.position;
				currentControlUnit.myTransform.rotation = Quaternion.identity;
			}
			
			// Checked again because the respawn above returns a GetComponent result, which can be
			// null.
			if (currentControlUnit)
			{
				selfTeamType = currentControlUnit.teamType;
				{
					// Speed 0 holds every clip still, so the slider in DrawAnimationPlaytimeInfo
					// can set the time by hand until Play restores a speed from animSpeedDB.
					foreach (AnimationState animationState in this.currentControlUnit.animation)
					{
						animationState.speed = 0f;
					}
					
					currentControlUnit.animation.Stop();
					currentControlUnit.controller.SetBehavior(new ClAIBehaviorControlled(currentControlUnit));
				}
			}	
		}

		// Grid and block views belong to the etc mode and are removed when entering this mode.
		DestroyTerrainGrid();

		if (editorBlockViewAdded)
		{
			editorBlockViewAdded = false;
			DestroyBlockViewAll();
		}
	}
	
	/// <summary>
	/// Enters the skill editor. It builds the skill UI, zooms the camera out to 3.5 and, if an
	/// enemy ID is chosen, places the enemy and the controlled unit facing each other between
	/// "Spawn2-1" and "Spawn2-2". It then resumes "idle" at normal speed.
	/// </summary>
	private void InitEditorSkillMode()
	{	
		CreateSkillUiSet();

		clCamera.zoom = 3.5f;
		
		if (editorTBEnemyIndex != EUnitID.UIDC_NONE)
		{
			GameObject gameObject = GameObject.Find("Spawn2-1");
			GameObject gameObject2 = GameObject.Find("Spawn2-2");
			
			// Both units stand on the line through the two spawn points, symmetric about midpoint
			// a and num apart. For example, editorEnemyDistance 0.5 gives num 10, so each unit
			// sits 5 from the midpoint. The slider range 0.2–1 gives 4 to 20 apart.
			float num = editorEnemyDistance * 20f;
			Vector3 a = (gameObject.transform.position + gameObject2.transform.position) * 0.5f;
			
			Vector3 vector = a + (gameObject.transform.position - a).normalized * num * 0.5f;
			Vector3 vector2 = a + (gameObject2.transform.position - a).normalized * num * 0.5f;
			
			editorEnemy = SpawnUnit(editorTBEnemyIndex, ETeamType.TT_RED, vector2, Quaternion.identity).GetComponent<ClUnit>();

			if (editorEnemy)
			{	
				GameObject gameObject3 = editorEnemy.gameObject;	
				
				editorEnemy.CrossFadeAnim("idle");
				gameObject3.transform.LookAt(vector);
			}

			if (currentControlUnit)
			{
				currentControlUnit.myTransform.position = vector;
				currentControlUnit.myTransform.LookAt(vector2);
			}
		}
		
		editorCurrentPlayString = "idle";
		
		if (currentControlUnit)
		{
			// The cast needs the controlled unit to be a ClChamp; any other ClUnit throws
			// InvalidCastException.
			skillUiManager.ConnectChampAndSkillUi((ClChamp)currentControlUnit);
			selfTeamType = currentControlUnit.teamType;

			GameObject gameObject4 = currentControlUnit.gameObject;
			{
				// Puts every clip back to speed 1, since the animation mode may have left them at
				// 0.
				foreach (AnimationState animationState in gameObject4.animation)
				{
					animationState.speed = 1f;
				}

				// The Animation indexer gives null for a clip name the unit lacks, which skips the
				// cross-fade.
				if (gameObject4.animation[editorCurrentPlayString])
				{
					currentControlUnit.CrossFadeAnim(editorCurrentPlayString);
				}
			}
		}

		DestroyTerrainGrid();

		if (editorBlockViewAdded)
		{
			editorBlockViewAdded = false;
			DestroyBlockViewAll();
		}
	}

	/// <summary>
	/// Enters the etc mode: builds the terrain grid and resumes "idle" at speed 1 on the controlled
	/// unit, if there is one.
	/// </summary>
	private void InitEditorEtcMode()
	{
		CreateTerrainGrid();
		editorCurrentPlayString = "idle";
		
		if (currentControlUnit)
		{
			selfTeamType = currentControlUnit.teamType;

			GameObject gameObject = currentControlUnit.gameObject;
			{
				foreach (AnimationState animationState in gameObject.animation)
				{
					animationState.speed = 1f;
				}

				currentControlUnit.CrossFadeAnim(editorCurrentPlayString);
			}
		}
	}

	/// <summary>
	/// Draws the four animation-editor widgets for one GUI pass. currentControlUnit is used without
	/// a null check, so a controlled unit must exist when this runs.
	/// </summary>
	private void EditorAnimProcess()
	{
		GameObject gameObject = currentControlUnit.gameObject;

		DrawAnimationPlayStopButtons(ref gameObject);
		DrawAnimationSpeedbutton(ref gameObject);
		DrawAnimationPlaytimeInfo(ref gameObject);
		DrawAnimationNameButtons(ref gameObject);
	}
	
	/// <summary>
	/// Shows one bottom-left button that swaps between play and stop. Play applies the table speed
	/// to every clip and cross-fades to the current clip. Stop sets all speeds to 0 but keeps each
	/// clip's time, so the slider can scrub from there.
	/// </summary>
	private void DrawAnimationPlayStopButtons(ref GameObject go)
	{
		if (editorAnimPlayMode == ClGame.ANIMPLAY_MODE.STOP)
		{
			// The 38 px square sits 5 px from the left and bottom edges (y = Screen.height − 43).
			if (GUI.Button(new Rect(5f, Screen.height - 38 - 5, 38f, 38f), (Texture)Resources.Load("ui/ed_animplay"), GUIStyle.none))
			{
				editorAnimPlayMode = ClGame.ANIMPLAY_MODE.PLAY;
				{
					foreach (AnimationState animationState in go.animation)
					{
						animationState.speed = animSpeedDB[editorAnimPlaySpeed];
					}

					if (go.animation[editorCurrentPlayString] != null)
					{
						currentControlUnit.CrossFadeAnim(editorCurrentPlayString);
					}
				}
			}
		}
		else 
		{
			if (editorAnimPlayMode == ClGame.ANIMPLAY_MODE.PLAY && GUI.Button(new Rect(5f, Screen.height - 38 - 5, 38f, 38f), (Texture)Resources.Load("ui/ed_animstop"), GUIStyle.none))
			{
				editorAnimPlayMode = ClGame.ANIMPLAY_MODE.STOP;
				foreach (AnimationState animationState2 in go.animation)
				{
					animationState2.speed = 0f;
				}
			}
		}
	}
	
	/// <summary>
	/// The speed is applied to every clip only when the toolbar selection changes, so a setting is
	/// not rewritten each frame.
	/// </summary>
	private void DrawAnimationSpeedbutton(ref GameObject go)
	{
		string[] texts = new string[] { "200%", "175%", "150%", "125%", "100%", "50%", "25%", "10%", "5%" };
		ClGame.ANIMATION_SPEED animation_SPEED = (ClGame.ANIMATION_SPEED)GUI.Toolbar(new Rect(100f, Screen.height - 25, 500f, 20f), (int)this.editorAnimPlaySpeed, texts);
		
		if (animation_SPEED != editorAnimPlaySpeed)
		{
			foreach (AnimationState animationState in go.animation)
			{
				animationState.speed = animSpeedDB[animation_SPEED];
			}

			editorAnimPlaySpeed = animation_SPEED;
		}
	}
	
	/// <summary>
	/// Shows the current clip's time and length, a scrub slider, and the event markers drawn above
	/// the slider.
	/// </summary>
	private void DrawAnimationPlaytimeInfo(ref GameObject go)
	{
		if (go.animation[editorCurrentPlayString])
		{
			AnimationState animationState = go.animation[editorCurrentPlayString];
			GUI.color = Color.yellow;

			GUI.Label(new Rect(880f, Screen.height - 50, 100f, 25f), animationState.time.ToString("0.00") + " / " + animationState.length);
			
			GUI.color = Color.white;

			// Folds the time back into one clip length. For example, time 3.7 with length 1.5
			// becomes 0.7, and the slider reads 0.467.
			float num = animationState.time;

			while (num > animationState.length)
			{
				num -= animationState.length;
			}

			editorAnimPlaySlider = num / animationState.length;
			editorAnimPlaySlider = GUI.HorizontalSlider(new Rect(60f, Screen.height - 45, 800f, 50f), editorAnimPlaySlider, 0f, 1f);
			// Writing back every pass makes a slider drag set the clip time. While playing, it
			// also keeps the time folded within one length.
			animationState.time = animationState.length * editorAnimPlaySlider;

			UnitInfo ui = ClGlobal.GetUnitInfo(currentControlUnit.unitID);
			this.EditorAnimEventDrawInfo(ref go, ref ui);
		}
	}
	
	/// <summary>
	/// Draws one button per clip, stacked 26 px apart from y = 40, with the current clip tinted
	/// green.
	/// </summary>
	private void DrawAnimationNameButtons(ref GameObject go)
	{
		int num = 0;
		foreach (AnimationState animationState in go.animation)
		{
			string name = animationState.clip.name;
			
			if (name == editorCurrentPlayString)
			{
				GUI.color = Color.green;
			}
			else
			{
				GUI.color = Color.white;
			}
			
			if (GUI.Button(new Rect(25f, (float)(40 + 26 * num), 100f, 24f), name))
			{
				// Events are reset for the clip before switching. CheckAnimationPlayMode then
				// makes the play/stop button follow the new clip's actual speed.
				currentControlUnit.AnimEventReset(name);
				
				editorCurrentPlayString = name;
				currentControlUnit.CrossFadeAnim(editorCurrentPlayString);
				CheckAnimationPlayMode(editorCurrentPlayString);
			}
			
			num++;
		}
	}
	
	/// <summary>
	/// Draws the skill-mode overlay. Every clip runs at speed 1 each pass. The SpawnEnemy toggle
	/// flips isSpawnEnemyMode, which decides whether CreateCharacterEditorButtonMenu replaces the
	/// enemy or the controlled unit.
	/// </summary>
	private void EditorSkillProcess()
	{
		foreach (AnimationState animationState in currentControlUnit.gameObject.animation)
		{
			animationState.speed = 1f;
		}
		
		if (this.isSpawnEnemyMode)
		{
			GUI.color = Color.red;
		}
		else
		{
			GUI.color = Color.white;
		}

		if (GUI.Button(new Rect(Screen.width - 370, 10f, 100f, 20f), "SpawnEnemy"))
		{
			this.isSpawnEnemyMode = !this.isSpawnEnemyMode;
		}

		GUI.color = Color.white;
		editorEnemyDistance = GUI.HorizontalSlider(new Rect(400f, Screen.height - 35, 350f, 20f), editorEnemyDistance, 0.2f, 1f);
		
		DrawEditRangeMesh(currentControlUnit.myTransform.position, currentControlUnit.unitRadius, 0.04f, new Color(1f, 0f, 0f, 0.4f));
		
		if (editorEnemy)
		{
			GUI.color = Color.yellow;
			
			// This is the gap between the units' edges: the centre distance minus both radii. For
			// example, centres 6 apart with radii 1 and 1.5 give 3.5. A negative value means the
			// circles overlap.
			float num = (editorEnemy.myTransform.position - currentControlUnit.myTransform.position).magnitude - editorEnemy.unitRadius - currentControlUnit.unitRadius;
			
			GUI.Label(new Rect(200f, Screen.height - 32, 195f, 20f), "Distance: " + num.ToString());
			
			GUI.color = Color.white;
			
			DrawEditRangeMesh(editorEnemy.myTransform.position, editorEnemy.unitRadius, 0.04f, new Color(1f, 0f, 0f, 0.4f));
		}
	}
	
	/// <summary>
	/// Draws the etc-mode panel: the unit's tile index, and nested toggles for the small grid,
	/// block editing, object and structure hiding, plus tile saving.
	/// </summary>
	private void EditorEtcProcess()
	{
		if (currentControlUnit)
		{
			GUI.Label(new Rect(880f, Screen.height - 50, 100f, 25f), currentControlUnit.smallTileIndexX + "," + currentControlUnit.smallTileIndexZ);
		}

		bool flag = editorSmallLineDraw;

		editorSmallLineDraw = GUI.Toggle(new Rect(5f, 35f, 200f, 30f), editorSmallLineDraw, "Draw Small Line");

		// Both branches rebuild the grid so it reflects the new editorSmallLineDraw value. Turning
		// it off also drops any block views.
		if (editorSmallLineDraw != flag)
		{
			if (editorSmallLineDraw)
			{
				DestroyTerrainGrid();
				CreateTerrainGrid();
			}
			else
			{
				DestroyTerrainGrid();
				CreateTerrainGrid();
				
				if (editorBlockViewAdded)
				{
					editorBlockViewAdded = false;
					DestroyBlockViewAll();
				}
			}
		}

		if (editorSmallLineDraw)
		{
			editorEditBlock = GUI.Toggle(new Rect(5f, 68f, 200f, 30f), editorEditBlock, "Edit Block Mode");
			
			if (editorEditBlock)
			{
				// editorBlockViewAdded makes the block views build once on entering edit mode, not
				// on every GUI pass.
				if (editorBlockViewAdded == false)
				{
					editorBlockViewAdded = true;
					DestroyBlockViewAll();
					
					CreateBlockViewAll();
				}

				bool flag2 = editorObjectHide;

				editorObjectHide = GUI.Toggle(new Rect(5f, 103f, 200f, 30f), editorObjectHide, "Object Hide");

				if (editorObjectHide != flag2)
				{
					if (editorObjectHide)
					{
						HideObjectAll();
					}
					else
					{
						UnhideObjectAll();
					}
				}

				bool flag3 = editorStructureHide;
				
				editorStructureHide = GUI.Toggle(new Rect(5f, 138f, 200f, 30f), editorStructureHide, "Structure Hide");

				// Block views are rebuilt after structure visibility changes, but not after object
				// visibility changes.
				if (editorStructureHide != flag3)
				{
					if (editorStructureHide)
					{
						HideStructureAll();
					}
					else
					{
						UnhideStructureAll();
					}
					
					DestroyBlockViewAll();
					CreateBlockViewAll();
				}

				if (GUI.Button(new Rect(5f, 200f, 120f, 25f), "Save Tile Info"))
				{
					SaveTileInfo();
				}
			}
			else if (editorBlockViewAdded)
			{
				editorBlockViewAdded = false;
				
				DestroyBlockViewAll();
			}
		}
	}

	/// <summary>
	/// Draws one button per gridStrings entry in three right-aligned columns, using unit ID i +
	/// idxOffset. In spawn-enemy mode a click replaces the red enemy. Otherwise it replaces the
	/// blue controlled unit. Clicking the ID already chosen does nothing.
	/// </summary>
	private void CreateCharacterEditorButtonMenu(string[] gridStrings, int idxOffset)
	{
		int i;
		EUnitID euid;
		UnitInfo ui;
		Object @object;
		if (isSpawnEnemyMode)
		{
			for (i = 0; i < gridStrings.GetLength(0); i++)
			{
				// For example, idxOffset 100 and i 4 give ID 104. Its button is in column 1 (x =
				// Screen.width − 168) and row 1 (y = 62).
				euid = (EUnitID)(i + idxOffset);
				ui = ClGlobal.GetUnitInfo(euid);
				if (ui != null)
				{
					// A prefab that fails to load tints its button yellow, but the button is still
					// drawn and clickable.
					@object = Resources.Load(ui.prefabName);
					if (@object == null)
					{
						GUI.color = Color.yellow;
					}
					else
					{
						GUI.color = Color.white;
					}
					
					if (GUI.Button(new Rect(Screen.width - 84 - 84 * (i % 3), 40 + 22 * (i / 3), 80f, 20f), gridStrings[i]) && euid != this.editorTBEnemyIndex)
					{
						if (editorEnemy)
						{
							DestroyUnit(editorEnemy);
							editorEnemy = null;
						}
						
						GameObject gameObject = GameObject.Find("Spawn2-1");
						GameObject gameObject2 = GameObject.Find("Spawn2-2");
						
						// The layout matches InitEditorSkillMode but scales by 10, so distance 0.5
						// puts the units 5 apart.
						float num = editorEnemyDistance * 10f;
						Vector3 a = (gameObject.transform.position + gameObject2.transform.position) * 0.5f;
						
						Vector3 a2 = a + (gameObject.transform.position - a).normalized * num * 0.5f;
						Vector3 p = a + (gameObject2.transform.position - a).normalized * num * 0.5f;
						
						editorEnemy = SpawnUnit(euid, ETeamType.TT_RED, p, Quaternion.identity).GetComponent<ClUnit>();
						
						if (editorEnemy)
						{
							GameObject gameObject3 = editorEnemy.gameObject;
							
							editorEnemy.CrossFadeAnim("idle");
							gameObject3.transform.LookAt(a2);
						}
						
						if (currentControlUnit)
						{
							currentControlUnit.myTransform.position = a2;
							currentControlUnit.myTransform.LookAt(p);
						}

						editorTBEnemyIndex = euid;
					}
				}
			}
		}
		else
		{
			for (i = 0; i < gridStrings.GetLength(0); i++)
			{
				euid = (EUnitID)(i + idxOffset);
				ui = ClGlobal.GetUnitInfo(euid);
				
				if (ui != null)
				{
					@object = Resources.Load(ui.prefabName);
					if (@object == null)
					{
						GUI.color = Color.yellow;
					}
					else
					{
						GUI.color = Color.white;
					}
					
					if (GUI.Button(new Rect(Screen.width - 84 - 84 * (i % 3), 40 + 22 * (i / 3), 80f, 20f), gridStrings[i]) && euid != this.editorTBUnitIndex)
					{	
						DestroyUnit(currentControlUnit);
						currentControlUnit = null;
						
						GameObject gameObject4 = GameObject.Find("Spawn1");
						currentControlUnit = SpawnUnit(euid, ETeamType.TT_BLUE, gameObject4.transform.position, Quaternion.identity).GetComponent<ClUnit>();
						
						if (currentControlUnit)
						{
							if (skillUiManager)
							{
								skillUiManager.ConnectChampAndSkillUi((ClChamp)currentControlUnit);
							}
							
							currentControlUnit.controller.SetBehavior(new ClAIBehaviorControlled(currentControlUnit));
							selfTeamType = currentControlUnit.teamType;
							
							GameObject gameObject5 = currentControlUnit.gameObject;
							editorCurrentPlayString = "idle";
							
							// The new unit takes on the current editor state. In ANIM mode its
							// clips are set to 0 when stopped or to the table speed when playing.
							// In other modes they run at 1.
							if (editorTBMode == ClGame.EDITOR_MODE.ANIM)
							{
								if (editorAnimPlayMode == ClGame.ANIMPLAY_MODE.STOP)
								{
									foreach (AnimationState animationState in gameObject5.animation)
									{
										animationState.speed = 0f;
									}
								}
								else if (editorAnimPlayMode == ClGame.ANIMPLAY_MODE.PLAY)
								{
									foreach (AnimationState animationState2 in gameObject5.animation)
									{
										animationState2.speed = animSpeedDB[editorAnimPlaySpeed];
									}
								}
							}
							else
							{
								{
									foreach (AnimationState animationState3 in gameObject5.animation)
									{
										animationState3.speed = 1f;
									}
								}
							}
							if (currentControlUnit.animation[editorCurrentPlayString])
							{
								currentControlUnit.CrossFadeAnim(editorCurrentPlayString);
							}
							
							// skillGroundPos starts at the unit's spawn position.
							currentControlUnit.skillGroundPos = currentControlUnit.myTransform.position;
						}
						
						editorTBUnitIndex = euid;
					}
				}
			}
		}
	}

	/// <summary>
	/// Draws a marker for each entry in the five event lists of UnitInfo, each kind with its own
	/// icon. For champions it also marks the start and end of every TrailPlayer component. Only
	/// events whose clip matches editorCurrentPlayString appear.
	/// </summary>
	private void EditorAnimEventDrawInfo(ref GameObject go, ref UnitInfo ui)
	{
		int i = 0;
		
		while (i < ui.animEventSounds.Count)
		{
			SoundEventInfo e = (ui.animEventSounds[i] as SoundEventInfo);
			EditorAnimEventTexture(ref go, e, "ui/ed_animevent3");
			i++;
		}

		i = 0;
		
		while (i < ui.animEventBaseAttacks.Count)
		{
			BaseAttackEventInfo e2 = (ui.animEventBaseAttacks[i] as BaseAttackEventInfo);
			EditorAnimEventTexture(ref go, e2, "ui/ed_animevent1");
			i++;
		}

		i = 0;
		
		while (i < ui.animEventSkills.Count)
		{
			SkillEventInfo e3 = (ui.animEventSkills[i] as SkillEventInfo);
			EditorAnimEventTexture(ref go, e3, "ui/ed_animevent5");
			i++;
		}

		i = 0;
		
		while (i < ui.animEventAnimEnds.Count)
		{
			AnimEndEventInfo e4 = (ui.animEventAnimEnds[i] as AnimEndEventInfo);
			EditorAnimEventTexture(ref go, e4, "ui/ed_animevent2");
			i++;
		}

		i = 0;
		
		while (i < ui.animEventParticles.Count)
		{
			ParticleEventInfo e5 = (ui.animEventParticles[i] as ParticleEventInfo);
			EditorAnimEventTexture(ref go, e5, "ui/ed_animevent4");
			i++;
		}

		if (currentControlUnit.unitType == EUnitType.UT_CHAMP)
		{
			ClChamp clChamp = (ClChamp)currentControlUnit;
			TrailPlayer[] components = clChamp.GetComponents<TrailPlayer>();

			for (int j = 0; j < components.Length; j++)
			{
				this.EditorAnimTrailEventTexture(ref go, components[j], "ui/ed_animevent6");
			}
		}
	}
	
	/// <summary>
	/// Maps an event time onto the 800 px slider starting at x 60, then shifts left 11 px to centre
	/// the 21 px icon. For example, time 0.5 in a 2 s clip gives 60 + 200 − 11 = 249.
	/// </summary>
	private void EditorAnimEventTexture(ref GameObject go, AnimEventInfo e, string editImagePathName)
	{
		if (this.editorCurrentPlayString == e.ani)
		{
			float x = 60f + e.time / go.animation[editorCurrentPlayString].length * 800f - 11f;
			Texture texture = (Texture)Resources.Load(editImagePathName);
			GUI.DrawTexture(new Rect(x, Screen.height - 44 - texture.height, 21f, texture.height), texture);
		}
	}
	
	/// <summary>
	/// Uses the same time-to-x mapping as EditorAnimEventTexture and draws one icon at the trail's
	/// start time and one at its end time.
	/// </summary>
	private void EditorAnimTrailEventTexture(ref GameObject go, TrailPlayer trailPlayer, string editImagePathName)
	{
		if (editorCurrentPlayString == trailPlayer.animationName)
		{
			float x = 60f + trailPlayer._startTimeSec / go.animation[editorCurrentPlayString].length * 800f - 11f;
			Texture texture = (Texture)Resources.Load(editImagePathName);

			GUI.DrawTexture(new Rect(x, Screen.height - 44 - texture.height, 21f, texture.height), texture);
			
			x = 60f + trailPlayer._endTimeSec / go.animation[editorCurrentPlayString].length * 800f - 11f;

			GUI.DrawTexture(new Rect(x, Screen.height - 44 - texture.height, 21f, texture.height), texture);
		}
	}
	
	/// <summary>
	/// A clip speed below 1e-8 counts as stopped, so near-zero float values still give STOP. The
	/// clip name must exist on the unit.
	/// </summary>
	private void CheckAnimationPlayMode(string animationName)
	{
		if (!this.currentControlUnit)
		{
			return;
		}

		if (currentControlUnit.animation[animationName].speed < 1e-08f)
		{
			editorAnimPlayMode = ClGame.ANIMPLAY_MODE.STOP;
			return;
		}

		editorAnimPlayMode = ClGame.ANIMPLAY_MODE.PLAY;
	}

	/// <summary>
	/// Builds "Spawn point Blue" or "Spawn point Red" and appends "2" when the team's second nexus
	/// is alive and either the first is dead or missing, or the unit is myTeamAiChamp (blue) or
	/// enemyChamp2 (red). For example, a blue unit with blueNexus dead and blueNexus2 alive gets
	/// "Spawn point Blue2".
	/// </summary>
	public string GetHeroSpawnName(ClUnit unit)
	{
		string text = "Spawn point ";

		if (unit.teamType == ETeamType.TT_BLUE)
		{
			text += "Blue";
		}
		else
		{
			text += "Red";
		}
		
		if (unit.teamType == ETeamType.TT_BLUE)
		{
			if (blueNexus2 != null && blueNexus2.unitState != EUnitState.US_DEAD)
			{
				if (blueNexus == null || blueNexus.unitState == EUnitState.US_DEAD)
				{
					text += "2";
				}
				else if (blueNexus2.unitState != EUnitState.US_DEAD && unit == myTeamAiChamp)
				{
					text += "2";
				}
			}
		}
		else if (unit.teamType == ETeamType.TT_RED && redNexus2 != null && redNexus2.unitState != EUnitState.US_DEAD)
		{
			if (redNexus == null || redNexus.unitState == EUnitState.US_DEAD)
			{
				text += "2";
			}
			else if (redNexus2.unitState != EUnitState.US_DEAD && unit == enemyChamp2)
			{
				text += "2";
			}
		}

		return text;
	}
	
	/// <summary>
	/// Computes row × 100 + column for the patch containing the point. For example, tileWidth and
	/// tileHeight 2 with patchSize 8 make 16-unit patches, so x 40 and z 20 give column 2, row 1,
	/// ID 102. IDs stay distinct only while there are fewer than 100 columns.
	/// </summary>
	private int GetPatchID(float x, float z)
	{
		float num = x / (tileWidth * patchSize);
		float num2 = z / (tileHeight * patchSize);
		
		return (int)num2 * 100 + (int)num;
	}

	/// <summary>
	/// Clamps the index to 0..smallTileWidthNum−1. For example, with smallTileSize 0.5, x 100 and a
	/// width of 64 tiles give 63.
	/// </summary>
	public int GetSmallTileXIndex(float x)
	{
		int num = (int)(x / smallTileSize);

		if (num < 0)
		{
			num = 0;
		}

		if (num >= smallTileWidthNum)
		{
			num = smallTileWidthNum - 1;
		}

		return num;
	}

	public int GetSmallTileZIndex(float z)
	{
		int num = (int)(z / smallTileSize);

		if (num < 0)
		{
			num = 0;
		}

		if (num >= smallTileHeightNum)
		{
			num = smallTileHeightNum - 1;
		}

		return num;
	}

	/// <summary>
	/// Instantiates the nexus prefab at the centre of tile (posX, posZ), just above the terrain. It
	/// copies the NexusInfo fields, blocks the footprint tiles, registers the unit by ID and team,
	/// claims a nexus slot for mission buildings, and adds an HP bar and a minimap icon.
	/// </summary>
	public GameObject SpawnNexus(NexusInfo ni)
	{
		UnitInfo ui = ClGlobal.GetUnitInfo(ni.unitID);
		
		// A tile's centre is its index times smallTileSize plus half a tile.
		Vector3 position = new Vector3(ni.posX * smallTileSize + halfSmallTileSize, 0f, ni.posZ * smallTileSize + halfSmallTileSize);
		position.y = GetTerrainHeight(position.x, position.z) + 0.1f;
		
		GameObject go = (GameObject)Instantiate(Resources.Load(ui.prefabName), position, Quaternion.identity);
		
		if (go == null)
		{
			return null;
		}
		
		ClNexus component = go.GetComponent<ClNexus>();
		
		component.nexusInfo = ni;
		component.teamType = ni.teamType;
		component.unitID = ni.unitID;
		component.spawnTime = ni.spawnInitTime;
		
		component.ApplyUpgradeValueForBuilding(ni.buildingLevel);
		
		CapsuleCollider component2 = ((Component)component).GetComponent<CapsuleCollider>();

		if (component2)
		{
		}

		// Blocks a blockWidth × blockHeight area, counting down from index + size/2 on each axis.
		// For example, width 3 at posX 10 covers columns 11, 10 and 9; width 4 covers 12 to 9.
		// Tiles outside the grid are skipped.
		int num = component.blockWidth / 2;
		int num2 = component.blockHeight / 2;
		
		int num3 = ni.posZ + num2;

		for (int k = 0; k < component.blockHeight; k++)
		{
			if (num3 >= 0 && num3 < smallTileHeightNum)
			{
				int l = ni.posX + num;

				for (int m = 0; m < component.blockWidth; m++)
				{
					if (l >= 0 && l < smallTileWidthNum)
					{
						// OR-ing adds the structure flag and keeps any path flags already on the
						// tile.
						smallTileInfo[num3, l].pathType |= EPathType.PT_BLOCK_STRUCTURE;
					}

					l--;
				}
			}

			num3--;
		}

		component.spawnX = ni.spawnX;
		component.spawnZ = ni.spawnZ;
		component.spawnPos = new Vector3(component.spawnX * smallTileSize + halfSmallTileSize, 0f, component.spawnZ * smallTileSize + halfSmallTileSize);
		component.spawnPos.y = GetTerrainHeight(component.spawnPos.x, component.spawnPos.z);
		
		// The post-increment gives each unit a new dictionary key; Dictionary.Add throws if the
		// key already exists.
		component.ID = produceIndex++;
		dicUnits.Add(component.ID, component);
		
		if (component.teamType == ETeamType.TT_BLUE)
		{
			go.tag = "BlueUnit";
			go.layer = 22;
			listUnitTeamBlue.Add(component);

			// The first mission building per team takes nexus slot 0 (blue) or 2 (red), and the
			// second takes 1 or 3. Later ones get no slot. nexusIndex selects the entry in
			// distanceToNexus that the flood fill writes.
			if (ni.isMissionBuilding)
			{
				if (blueNexus == null)
				{
					component.nexusIndex = 0;
					blueNexus = component;
					blueNexusLive = true;
				}
				else if (blueNexus2 == null)
				{
					component.nexusIndex = 1;
					blueNexus2 = component;
					blueNexus2Live = true;
				}
			}

			component.insideFogReveal = true;
		}
		else if (component.teamType == ETeamType.TT_RED)
		{
			go.tag = "RedUnit";
			go.layer = 23;
			listUnitTeamRed.Add(component);

			if (ni.isMissionBuilding)
			{
				if (redNexus == null)
				{
					component.nexusIndex = 2;
					redNexus = component;
					redNexusLive = true;
				}
				else if (redNexus2 == null)
				{
					component.nexusIndex = 3;
					redNexus2 = component;
					redNexus2Live = true;
				}
			}
		}

		component.InitData();
		// FloodFillNexusDistance reads these tile indices, so they must be set before it runs.
		component.smallTileIndexX = ni.posX;
		component.smallTileIndexZ = ni.posZ;
		component.unitType = EUnitType.UT_NEXUS;
		
		component.InitHpBar(component.teamType, inGameUiHpPanelTransform);
		
		if (ni.isMissionBuilding)
		{
			FloodFillNexusDistance(component);
		}
		
		CreateMinimapIcon(component, UNIT_TYPE.NEXUS, component.teamType);

		return go;
	}

	/// <summary>
	/// Computes, for every tile, the path cost to the nearest tile of the nexus footprint, using
	/// the pathfinder of a temporary unit of the nexus's first spawn type. All footprint tiles
	/// start in the open queue at cost 0. The goal is (-1, -1), outside the grid, and the search is
	/// stepped while it reports SPR_INCOMPLETE. The costs are copied into
	/// distanceToNexus[nexusIndex], and the temporary unit is destroyed.
	/// </summary>
	private void FloodFillNexusDistance(ClNexus nx)
	{
		// Length counts every element of the 2D array, so zero means there is no unit type to
		// borrow a pathfinder from.
		if (nx.nexusInfo.spawnUnitID.Length <= 0)
		{
			return;
		}
		
		GameObject gameObject = SpawnUnit(nx.nexusInfo.spawnUnitID[0, 0], nx.nexusInfo.teamType, Vector3.zero, Quaternion.identity);
		ClMobileUnit component = gameObject.GetComponent<ClMobileUnit>();

		component.moveEndX = -1;
		component.moveEndZ = -1;

		// float.MaxValue marks unreached tiles; tiles the search never reaches keep this value.
		for (int i = 0; i < smallTileHeightNum; i++)
		{
			for (int j = 0; j < smallTileWidthNum; j++)
			{
				component.nodeTable[i, j].cost = float.MaxValue;
			}
		}

		int num = nx.blockWidth / 2;
		int num2 = nx.blockHeight / 2;
		int num3 = nx.smallTileIndexZ + num2;

		for (int k = 0; k < nx.blockHeight; k++)
		{
			if (num3 >= 0 && num3 < smallTileHeightNum)
			{
				int l = nx.smallTileIndexX + num;
				for (int m = 0; m < nx.blockWidth; m++)
				{
					if (l >= 0 && l < smallTileWidthNum)
					{
						ClNode clNode = component.nodeTable[num3, l];

						clNode.onOpen = true;
						clNode.onClosed = false;
						clNode.parent = null;
						clNode.cost = 0f;
						clNode.total = GoalDistanceEstimate(l, num3, -1, -1);

						component.PushOpenQueue(clNode);
					}

					l--;
				}
			}

			num3--;
		}

		// The loop body is empty because each call advances the search by one step.
		while (component.SearchPathCycleOnce() == SEARCH_PATH_RESULT.SPR_INCOMPLETE)
		{
		}

		for (int n = 0; n < smallTileHeightNum; n++)
		{
			for (int num4 = 0; num4 < smallTileWidthNum; num4++)
			{
				smallTileInfo[n, num4].distanceToNexus[nx.nexusIndex] = component.nodeTable[n, num4].cost;
			}
		}

		this.DestroyUnit(component);
	}
}
