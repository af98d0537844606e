/*
 * Builds the rewards and handles the extra flow when a stage ends, and draws the in-game editor
 * GUI. Each treasure-box builder rolls one Random.value per box against running thresholds,
 * appends the box to listTreasureBox, and credits any box gold to HQ.instance.playerData at once.
 * The "_1stClear" variants also set that stage's clear flag and save mission clears.
 * AchievementSubmitProcess adds to the counters in HQ.instance.achievementInfos and grants each
 * reward once, when the counter first reaches its maximum; InitAchievement zeroes the two assassin
 * counters while they are still uncleared. OnGUIEditor draws toolbars through
 * CreateEditorButtonMenus and runs the chosen editor mode's set-up and per-frame process.
 */
using UnityEngine;
using System;

public partial class ClGame : MonoBehaviour {
	
	//-------------------------------------------------------------
	#region member method
	void CreateTreasureBoxForStage08()
	{
		
		// Builds three boxes, and each box has its own independent roll. The only reward a box
		// carries is the item set by its band.
		for(int i=0;i<3;++i)
		{
			TreasureBoxData boxdata = new TreasureBoxData();

			boxdata.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;

			float random = UnityEngine.Random.value;
			// The prob += inside each condition only runs after every earlier test has failed, so
			// the bands are cumulative and end at 0.515, 0.815, 0.915, 0.965, 0.98, 0.99, 0.995
			// and 0.998, with the else taking the rest. For example, a roll of 0.9 fails 0.815 but
			// passes 0.915, so the box gets the third band's hero item.
			float prob = 0.515f;
			if(random < prob)
				boxdata.itemData = ClHelper.GetRandomItem( ItemType.HeroItem, 1, 1);
			else if(random < (prob+=0.3f))
				boxdata.itemData = ClHelper.GetRandomItem( ItemType.HeroItem, 2, 1);
			else if(random < (prob+=0.1f))
				boxdata.itemData = ClHelper.GetRandomItem( ItemType.HeroItem, 3, 1);
			else if(random < (prob+=0.05f))
				boxdata.itemData = ClHelper.GetRandomItem( ItemType.Spell, 0, 10);
			else if(random < (prob+=0.015f))
				boxdata.itemData = ClHelper.GetRandomItem( ItemType.PowerScroll, 0, 1);
			else if(random < (prob+=0.01f))
				boxdata.itemData = ClHelper.GetRandomItem( ItemType.Spell, 0, 10);
			else if(random < (prob+=0.005f))
                boxdata.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 10);
			else if(random < (prob+=0.003f))
                boxdata.itemData = ClHelper.GetRandomItem(ItemType.Spell, 0, 10);
			else
				boxdata.itemData = ClHelper.GetRandomItem( ItemType.PowerScroll, 0, 1);

			// Gold is added to the player when the box is built, not when it is opened. The
			// HQ.instance check skips the credit when no HQ exists.
			if(boxdata.gold > 0 && HQ.instance)
			{
				HQ.instance.playerData.gold += boxdata.gold;
			}
	
			// Boxes are appended in roll order, and anything already in listTreasureBox stays.
			listTreasureBox.Add(boxdata);
		}
	}

	

	void CreateTreasureBoxForStage14_1stClear()
	{
		for(int i=0;i<3;++i)
		{
			TreasureBoxData boxdata = new TreasureBoxData();
			boxdata.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;

			float random = UnityEngine.Random.value;
			// The cumulative ends are 0.33 (3000 gold), 0.63, 0.88, 0.91, 0.92, 0.925 and 1.0. The
			// else only catches rolls at or above 1.0.
			float prob = 0.33f;
			if(random < prob)
				boxdata.gold = 3000;
			else if(random < (prob+=0.3f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.TurretUpgradeParts,0,1);
			else if(random < (prob+=0.25f))
			{
				// Random.Range with int arguments leaves out the upper bound, so the ID is 55000,
				// 55001 or 55002, each with a one-in-three chance.
				ItemID soulKey = (ItemID)(55000 + UnityEngine.Random.Range(0,3));
				 boxdata.itemData = new ItemData(soulKey);
			}
			else if(random < (prob+=0.03f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.Spell,0,10);
			else if(random < (prob+=0.01f))
				boxdata.itemData = ClHelper.GetItem(ItemID.EnhancementStone,0,6);
			else if(random < (prob+=0.005f))
				boxdata.itemData = ClHelper.GetItem(ItemID.EnhancementStone,0,6);
			else if(random < (prob+=0.075f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else
				boxdata.itemData = ClHelper.GetItem(ItemID.EnhancementStone,0,6);

			// Only the first band sets gold here, so a 3000-gold box raises playerData.gold by
			// 3000 at creation.
			if(boxdata.gold > 0 && HQ.instance)
			{
				HQ.instance.playerData.gold += boxdata.gold;
			}
			listTreasureBox.Add(boxdata);
		}

		// The flag is set after all three boxes are built, and SaveMissionClears persists it. This
		// step reads HQ.instance without the null check used in the loop.
		HQ.instance.playerData.Stage14ClearFlag = 1;
		HQ.instance.playerData.SaveMissionClears();


	}
	
	void CreateTreasureBoxForStage14()
	{
		for(int i=0;i<3;++i)
		{
			TreasureBoxData boxdata = new TreasureBoxData();
			boxdata.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;
			
			float random = UnityEngine.Random.value;
			// The bands match the first-clear table except for the last two. Here, 0.925–0.96
			// gives a power scroll and 0.96–1.002 gives enhancement stones. The final end lies
			// past Random.value's upper bound of 1, so every roll lands in a band even though
			// there is no else.
			float prob = 0.33f;
			if(random < prob)
				boxdata.gold = 3000;
			else if(random < (prob+=0.3f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.TurretUpgradeParts,0,1);
			else if(random < (prob+=0.25f))
			{
				ItemID soulKey = (ItemID)(55000 + UnityEngine.Random.Range(0,3));
				boxdata.itemData = new ItemData(soulKey);
			}
			else if(random < (prob+=0.03f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.Spell,0,10);
			else if(random < (prob+=0.01f))
				boxdata.itemData = ClHelper.GetItem(ItemID.EnhancementStone,0,6);
			else if(random < (prob+=0.005f))
				boxdata.itemData = ClHelper.GetItem(ItemID.EnhancementStone,0,6);
			else if(random < (prob+=0.035f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.042f))
				boxdata.itemData = ClHelper.GetItem(ItemID.EnhancementStone,0,6);
			
			// Only a roll below 0.33 sets gold, so only that box adds 3000 to the player's gold.
			if(boxdata.gold > 0 && HQ.instance)
			{
				HQ.instance.playerData.gold += boxdata.gold;
			}
			listTreasureBox.Add(boxdata);
		}
	}
	void CreateTreasureBoxForStage21_1stClear()
	{
		for(int i=0;i<3;++i)
		{
		 	TreasureBoxData boxdata = new TreasureBoxData();
			boxdata.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;
		
			float random = UnityEngine.Random.value;
			// The cumulative ends are 0.5, 0.8, 0.9, 0.95, 0.98, 0.99, 0.995 and 0.998. Every band
			// from 0.98 up, the else included, gives a random power scroll.
			float prob = 0.5f;
			if(random < prob)
				boxdata.itemData = ClHelper.GetItem(ItemID.EnhancementStone,0,10);
			else if(random < (prob+=0.30f))
				boxdata.itemData = ClHelper.GetItem(ItemID.EnhancementStone,0,6);
			else if(random < (prob+=0.1f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.05f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.Spell,0,10);
			else if(random < (prob+=0.03f))
				boxdata.itemData = ClHelper.GetItem(ItemID.TrainingBoost,0,4);
			else if(random < (prob+=0.01f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.005f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.003f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			
			if(boxdata.gold > 0 && HQ.instance)
			{
				HQ.instance.playerData.gold += boxdata.gold;
			}
			listTreasureBox.Add(boxdata);
		}
		// Sets the stage 21 first-clear flag and saves it after the three boxes are built.
		HQ.instance.playerData.Stage21ClearFlag = 1;
		HQ.instance.playerData.SaveMissionClears();
	}
	void CreateTreasureBoxForStage21()
	{
		for(int i=0;i<3;++i)
		{
			TreasureBoxData boxdata = new TreasureBoxData();
			boxdata.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;
			
			float random = UnityEngine.Random.value;
			// This differs from the first-clear table only in the second and third bands. The
			// second is wider (0.5–0.85) and the power-scroll band is narrower (0.85–0.9).
			float prob = 0.5f;
			if(random < prob)
				boxdata.itemData = ClHelper.GetItem(ItemID.EnhancementStone,0,10);
			else if(random < (prob+=0.35f))
				boxdata.itemData = ClHelper.GetItem(ItemID.EnhancementStone,0,6);
			else if(random < (prob+=0.05f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.05f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.Spell,0,10);
			else if(random < (prob+=0.03f))
                boxdata.itemData = ClHelper.GetItem(ItemID.TrainingBoost, 0, 4);
			else if(random < (prob+=0.01f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.005f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.003f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			
			if(boxdata.gold > 0 && HQ.instance)
			{
				HQ.instance.playerData.gold += boxdata.gold;
			}
			listTreasureBox.Add(boxdata);
		}
	}
	
	void CreateTreasureBoxForStage29_1stClear()
	{
		// Stage 29 builds four boxes instead of three.
		for(int i=0;i<4;++i)
		{
		 	TreasureBoxData boxdata = new TreasureBoxData();
			boxdata.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;
		
			float random = UnityEngine.Random.value;
			// A roll below 0.5 gives the first TrainingBoost call and 0.5–0.8 gives the second,
			// with different arguments. A roll of 0.9–0.95 gives TrainingBoost_Max, and every
			// other band, the else included, gives a random power scroll.
			float prob = 0.5f;
			if(random < prob)
				boxdata.itemData = ClHelper.GetItem(ItemID.TrainingBoost,0,4);
			else if(random < (prob+=0.30f))
				boxdata.itemData = ClHelper.GetItem(ItemID.TrainingBoost,0,8);
			else if(random < (prob+=0.1f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.05f))
				boxdata.itemData = ClHelper.GetItem(ItemID.TrainingBoost_Max,0,1);
			else if(random < (prob+=0.03f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.01f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.005f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.003f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			
			if(boxdata.gold > 0 && HQ.instance)
			{
				HQ.instance.playerData.gold += boxdata.gold;
			}
			listTreasureBox.Add(boxdata);
		}
		// Sets the stage 29 first-clear flag and saves it once all four boxes exist.
		HQ.instance.playerData.Stage29ClearFlag = 1;
		HQ.instance.playerData.SaveMissionClears();
	}
	void CreateTreasureBoxForStage29()
	{
		for(int i=0;i<4;++i)
		{
			TreasureBoxData boxdata = new TreasureBoxData();
			boxdata.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;
			
			float random = UnityEngine.Random.value;
			// The bands end at 0.5, 0.82, 0.92, 0.95 and 0.98, then 0.99, 0.995 and 0.998.
			// TrainingBoost_Max is given for 0.92–0.95, narrower than in the first-clear table.
			float prob = 0.5f;
			if(random < prob)
				boxdata.itemData = ClHelper.GetItem(ItemID.TrainingBoost,0,4);
			else if(random < (prob+=0.32f))
				boxdata.itemData = ClHelper.GetItem(ItemID.TrainingBoost,0,8);
			else if(random < (prob+=0.1f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.03f))
				boxdata.itemData = ClHelper.GetItem(ItemID.TrainingBoost_Max,0,1);
			else if(random < (prob+=0.03f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.01f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.005f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.003f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			
			if(boxdata.gold > 0 && HQ.instance)
			{
				HQ.instance.playerData.gold += boxdata.gold;
			}
			listTreasureBox.Add(boxdata);
		}
	}
	
	void CreateTreasureBoxForStage35_1stClear()
	{
		for(int i=0;i<4;++i)
		{
		 	TreasureBoxData boxdata = new TreasureBoxData();
			boxdata.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;
		
			float random = UnityEngine.Random.value;
			// Taken together, a roll below 0.5 gives TrainingBoost and 0.5–0.8 gives enhancement
			// stones. A roll of 0.8–0.99 gives a random power scroll across four bands, and 0.99
			// and above gives RejuvenationPotion.
			float prob = 0.5f;
			if(random < prob)
				boxdata.itemData = ClHelper.GetItem(ItemID.TrainingBoost,0,2);
			else if(random < (prob+=0.30f))
				boxdata.itemData = ClHelper.GetItem(ItemID.EnhancementStone,0,4);
			else if(random < (prob+=0.1f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.05f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.03f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.01f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.005f))
				boxdata.itemData = ClHelper.GetItem(ItemID.RejuvenationPotion,0,10);
			else if(random < (prob+=0.003f))
				boxdata.itemData = ClHelper.GetItem(ItemID.RejuvenationPotion,0,10);
			else
				boxdata.itemData = ClHelper.GetItem(ItemID.RejuvenationPotion,0,10);
			
			if(boxdata.gold > 0 && HQ.instance)
			{
				HQ.instance.playerData.gold += boxdata.gold;
			}
			listTreasureBox.Add(boxdata);
		}
		// Sets the stage 35 first-clear flag and saves it after the four boxes.
		HQ.instance.playerData.Stage35ClearFlag = 1;
		HQ.instance.playerData.SaveMissionClears();
	}
	void CreateTreasureBoxForStage35()
	{
		for(int i=0;i<4;++i)
		{
			TreasureBoxData boxdata = new TreasureBoxData();
			boxdata.boxType = SpawnTreasureBoxManager.TREASUREBOXTYPE.GOLD;
			
			float random = UnityEngine.Random.value;
			// The same table as the first clear, except that enhancement stones cover 0.5–0.85 and
			// power scrolls start at 0.85.
			float prob = 0.5f;
			if(random < prob)
				boxdata.itemData = ClHelper.GetItem(ItemID.TrainingBoost,0,2);
			else if(random < (prob+=0.35f))
				boxdata.itemData = ClHelper.GetItem(ItemID.EnhancementStone,0,4);
			else if(random < (prob+=0.05f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.05f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.03f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.01f))
				boxdata.itemData = ClHelper.GetRandomItem(ItemType.PowerScroll,0,1);
			else if(random < (prob+=0.005f))
				boxdata.itemData = ClHelper.GetItem(ItemID.RejuvenationPotion,0,10);
			else if(random < (prob+=0.003f))
				boxdata.itemData = ClHelper.GetItem(ItemID.RejuvenationPotion,0,10);
			else
				boxdata.itemData = ClHelper.GetItem(ItemID.RejuvenationPotion,0,10);
			
			if(boxdata.gold > 0 && HQ.instance)
			{
				HQ.instance.playerData.gold += boxdata.gold;
			}
			listTreasureBox.Add(boxdata);
		}
	}
	
	void QuitConfirm()
	{
		// Only shows the exit window, so any quit happens through that window's own handling.
		exitUiWindow.Show();
	}

	//-------------------------------------------------------------
	// Achievement

	public void AchievementSubmitProcess(AchievementInfo.Type type, int count)
	{
		// Without an HQ nothing is counted, so progress made during such a session is lost.
		if(HQ.instance == null)
			return;

		//  Add count
		HQ.instance.achievementInfos[(int)type].subData += count;

		// Each case grants its reward only on the first call where the running total reaches
		// AchievementInfo.Max(type) while isClear is false. Setting isClear first means later
		// calls keep counting but reward nothing. For example, with a maximum of 10, submitting 4,
		// 4 and then 3 rewards on the third call.
		switch(type)
		{
		case AchievementInfo.Type.NOVICE:
			// The clear test here reads the flag at index 0 of achievementInfos, while the flag it
			// sets uses the type's own index.
			if(HQ.instance.achievementInfos[(int)type].subData >= AchievementInfo.Max(type) && !HQ.instance.achievementInfos[0].isClear)
			{
				HQ.instance.achievementInfos[(int)type].isClear = true;

				// For this type the post is made whether or not the login branch runs.
				if(CustomBuild.instance._isfacebook)
				{
					FBManager.Instance.TryLogin();
				}
				FBManager.PostAchievement("Gained the Novice Achievement!", "The best mobile AOS action game!", "http://www.studio.example/facebook_icons/achievement.jpg");
				// listAchievement gathers the types cleared by these calls, in clear order.
				listAchievement.Add(type);
				HQ.instance.CEL += AchievementInfo.GetNovice();
			}
			break;

		case AchievementInfo.Type.ASSASSIN_1:
		case AchievementInfo.Type.ASSASSIN_2:
			// Both assassin types share one threshold test, and the nested ifs below pick each
			// one's reward.
			if(HQ.instance.achievementInfos[(int)type].subData >= AchievementInfo.Max(type) && !HQ.instance.achievementInfos[(int)type].isClear)
			{
				HQ.instance.achievementInfos[(int)type].isClear = true;
				listAchievement.Add(type);
				ItemData item = null;
				if(type == AchievementInfo.Type.ASSASSIN_1)
				{
					// For ASSASSIN_1 the post happens only inside the _isfacebook branch.
					// ASSASSIN_2 below posts either way.
					if(CustomBuild.instance._isfacebook)
					{
						FBManager.Instance.TryLogin();
						FBManager.PostAchievement("Gained the Hitman Achievement!", "The best mobile AOS action game!", "http://www.studio.example/facebook_icons/achievement.jpg");
					}
					item = new ItemData(AchievementInfo.GetAssasin1_ItemID());
					item.amount = AchievementInfo.GetAssasin1_Amount();
				}
				else if(type == AchievementInfo.Type.ASSASSIN_2)
				{
					if(CustomBuild.instance._isfacebook)
					{
						FBManager.Instance.TryLogin();
					}
					FBManager.PostAchievement("Gained the Killing Machine Achievement!", "The best mobile AOS action game!", "http://www.studio.example/facebook_icons/achievement.jpg");
					// No amount is set here, so the item keeps whatever amount ItemData gives for
					// that ID.
					item = new ItemData(AchievementInfo.GetAssasin2_ItemID());
				}
				// Both assassin rewards go to collectionPlayerData's inventory.
				HQ.instance.collectionPlayerData.inventory.AddItem(item);
			}
			break;

		case AchievementInfo.Type.HERO_0:
		case AchievementInfo.Type.HERO_1:
		case AchievementInfo.Type.HERO_2:
		case AchievementInfo.Type.HERO_3:
			// All four hero types share the threshold test. HERO_0 gives an item, and HERO_1 to
			// HERO_3 add to CEL.
			if(HQ.instance.achievementInfos[(int)type].subData >= AchievementInfo.Max(type) && !HQ.instance.achievementInfos[(int)type].isClear)
			{
				HQ.instance.achievementInfos[(int)type].isClear = true;
				listAchievement.Add(type);

				if(type == AchievementInfo.Type.HERO_0)
				{
					if(CustomBuild.instance._isfacebook)
					{
						FBManager.Instance.TryLogin();
						FBManager.PostAchievement("Gained the Assassin Achievement!", "The best mobile AOS action game!", "http://www.studio.example/facebook_icons/achievement.jpg");
					}
					ItemData item = new ItemData(AchievementInfo.GetHero0_ItemID());
					item.amount = AchievementInfo.GetHero0_Amount();
					
					// Unlike the assassin rewards, this item goes to campaignPlayerData's
					// inventory.
					HQ.instance.campaignPlayerData.inventory.AddItem(item);
				}
				else if(type == AchievementInfo.Type.HERO_1)
				{
					if(CustomBuild.instance._isfacebook)
					{
						FBManager.Instance.TryLogin();
					}
					FBManager.PostAchievement("Gained the Warrior Achievement!", "The best mobile AOS action game!", "http://www.studio.example/facebook_icons/achievement.jpg");
					HQ.instance.CEL += AchievementInfo.GetHero1_Amount();
				}
				else if(type == AchievementInfo.Type.HERO_2)
				{
					if(CustomBuild.instance._isfacebook)
					{
						FBManager.Instance.TryLogin();
					}
					FBManager.PostAchievement("Gained the Brave Achievement", "The best mobile AOS action game!", "http://www.studio.example/facebook_icons/achievement.jpg");
					HQ.instance.CEL += AchievementInfo.GetHero2_Amount();
				}
				else if(type == AchievementInfo.Type.HERO_3)
				{
					if(CustomBuild.instance._isfacebook)
					{
						FBManager.Instance.TryLogin();
					}
					FBManager.PostAchievement("Gained the Hero Achievement!", "The best mobile AOS action game!", "http://www.studio.example/facebook_icons/achievement.jpg");
					HQ.instance.CEL += AchievementInfo.GetHero3_Amount();

				}
			}
			break;

		case AchievementInfo.Type.TREASURE_1:
		case AchievementInfo.Type.TREASURE_2:
		case AchievementInfo.Type.TREASURE_3:
			// TREASURE_1 and TREASURE_2 add gold to collectionPlayerData, not playerData, and
			// TREASURE_3 adds a hero.
			if(HQ.instance.achievementInfos[(int)type].subData >= AchievementInfo.Max(type) && !HQ.instance.achievementInfos[(int)type].isClear)
			{
				HQ.instance.achievementInfos[(int)type].isClear = true;
				listAchievement.Add(type);

				if(type == AchievementInfo.Type.TREASURE_1)
				{
					if(CustomBuild.instance._isfacebook)
					{
						FBManager.Instance.TryLogin();
					}
					FBManager.PostAchievement("Gained the Treasure Hunter Achievement!", "The best mobile AOS action game!", "http://www.studio.example/facebook_icons/achievement.jpg");
					HQ.instance.collectionPlayerData.gold += AchievementInfo.GetTreasure1_Gold();
				}
				else if(type == AchievementInfo.Type.TREASURE_2)
				{
					if(CustomBuild.instance._isfacebook)
					{
						FBManager.Instance.TryLogin();
					}
					FBManager.PostAchievement("Gained the Treasure Collector Achievement!", "The best mobile AOS action game!", "http://www.studio.example/facebook_icons/achievement.jpg");
					HQ.instance.collectionPlayerData.gold += AchievementInfo.GetTreasure2_Gold();
				}
				else if(type == AchievementInfo.Type.TREASURE_3)
				{
					if(CustomBuild.instance._isfacebook)
					{
						FBManager.Instance.TryLogin();
					}
					FBManager.PostAchievement("Gained the Treasure King Achievement!", "The best mobile AOS action game!", "http://www.studio.example/facebook_icons/achievement.jpg");
					HQ.instance.collectionPlayerData.AddHeroData(AchievementInfo.GetTreasure3_Hero());
				}
			}	
			
			break;
		}
	}

	/// <summary>
	/// Zeroes only the two assassin counters, and only while they are uncleared, so assassin
	/// progress starts over each time this runs. Every other counter keeps its running total.
	/// </summary>
	void InitAchievement()
	{
		// all data init
		if(HQ.instance == null)
			return;

		if(HQ.instance.achievementInfos[(int)AchievementInfo.Type.ASSASSIN_1].isClear == false)
			HQ.instance.achievementInfos[(int)AchievementInfo.Type.ASSASSIN_1].subData = 0;
		if(HQ.instance.achievementInfos[(int)AchievementInfo.Type.ASSASSIN_2].isClear == false)
			HQ.instance.achievementInfos[(int)AchievementInfo.Type.ASSASSIN_2].subData = 0;
	}


	//-------------------------------------------------------------
	// In-game editor anim mode

	void OnGUIEditor()
	{
		// The ANIM default is overwritten at once by the toolbar through the ref argument.
		EDITOR_MODE editor_trasition = EDITOR_MODE.ANIM;

		CreateEditorButtonMenus(ref editor_trasition);
		// Set-up runs only on the frame the selection changes. editorTBMode is updated after the
		// init call, so a mode's Init runs once per switch and not every GUI frame.
		if(editor_trasition != editorTBMode)
		{
			// hide skill ui
			if(skillUiManager)
				skillUiManager.HideSkillUi();
			
			if(editor_trasition == EDITOR_MODE.ANIM)
				InitEditorAnimMode();
			else if(editor_trasition == EDITOR_MODE.SKILL)
				InitEditorSkillMode();
			else if(editor_trasition == EDITOR_MODE.ETC)
				InitEditorEtcMode();
			
			editorTBMode = editor_trasition;
		}

		GUI.color = Color.white;
		if(editorTBMode == EDITOR_MODE.ANIM)
		{
			// ANIM and SKILL need a controlled unit and draw nothing without one. ETC runs
			// regardless.
			if(currentControlUnit == null)
				return;
			EditorAnimProcess();
		}
		else if(editorTBMode == EDITOR_MODE.SKILL)
		{
			if(currentControlUnit == null)
				return;
			EditorSkillProcess();
		}
		else if(editorTBMode == EDITOR_MODE.ETC)
		{
			EditorEtcProcess();
		}
	}

	/// <summary>
	/// Chooses the spawn point in order: the dungeon spawn for the controlled unit, then a tagged
	/// spawn area whose name matches, then any spawn area of the team's tag, then the object named
	/// "Spawn1".
	/// </summary>
	public Vector3 GetHeroSpawnPosition(ClUnit unit)
	{
		// Only the currently controlled unit in a Dungeon mission uses dungeonSpawnPos. Other
		// units in a dungeon still search the tagged areas.
		if(unit == currentControlUnit && missionInfo.type == MissionInfo.Type.Dungeon)
		{
			return dungeonSpawnPos;
		}

		// find spawn
		string tag = "HeroSpawnArea";
		// Any team other than TT_BLUE, not just red, searches "RedHeroSpawnArea".
		if(unit.teamType == ETeamType.TT_BLUE)
			tag = "Blue"+tag;
		else
			tag = "Red"+tag;
		
		GameObject[] arrObj = GameObject.FindGameObjectsWithTag(tag);
		
		if(arrObj.Length > 0)
		{
			string spawnName = GetHeroSpawnName(unit);
			GameObject defaultObj = null;
			// A match returns at once. Otherwise defaultObj ends up as the last object in the
			// array, and that object's position is used.
			foreach(GameObject o in arrObj)
			{
				if(o.name == spawnName)
				{
					return o.transform.position;
				}
				defaultObj = o;
			}
			// if not find specific name
			return defaultObj.transform.position;
		}

		// not exist hero spawn, return default pos
		GameObject defObj = GameObject.Find("Spawn1");

		// This path runs only when no object carries the team's tag, and it relies on an object
		// named "Spawn1" existing.
		return defObj.transform.position;
	}

	/// <summary>
	/// Called every GUI frame. It writes the chosen editor mode back through editorMode and sets
	/// camera and unit-type state as side effects.
	/// </summary>
	void CreateEditorButtonMenus(ref EDITOR_MODE editorMode)
	{
		string[] toolbarString = {"Anim", "Skill", "ETC"};
		// GUI.Toolbar returns the selected index, which is cast to EDITOR_MODE, so the string
		// order must match the enum's values.
		editorMode = (EDITOR_MODE)GUI.Toolbar(new Rect(80, 5, 180, 24), (int)editorTBMode, toolbarString);

		// editor camera mode
		float pixel_width = Screen.width * 0.5f - 120.0f;
		// Centering: the left edge is half the screen width minus 120. On a 1280-pixel-wide screen
		// the 250-pixel toolbar spans 520 to 770.
		string[] toolbarString2 = {"Iso", "Front", "Side","Free"};
		editorTBCamState = GUI.Toolbar(new Rect(pixel_width, 5.0f, 250, 24), editorTBCamState, toolbarString2);
		// The selected index is cast straight to ClCameraState, so these four labels must stay in
		// that enum's order.
		clCamera.cameraState = (ClCameraState)editorTBCamState;
		// Any fixed camera state makes the camera look at LOOKAT_CHAMP. Free mode keeps its
		// current target.
		if(clCamera.cameraState != ClCameraState.CLCAM_FREE)
		{
			clCamera.lookAtTarget = ClCamera.LOOKAT.LOOKAT_CHAMP;
		}

		// character type
		string[] toolbarString3 = {"None", "Hero", "Minion", "Neutral"};
		// The index maps onto UNIT_TYPE by value, so the label order "None", "Hero", "Minion",
		// "Neutral" must match that enum. "None" draws no character menu.
		editorTBUnitType = (UNIT_TYPE)GUI.Toolbar(new Rect(Screen.width - 260, 10, 250, 20), (int)editorTBUnitType, toolbarString3);
		
		if(editorTBUnitType == UNIT_TYPE.HERO)
		{
			string[] resString = {	"Aeshma", "Amur", "Andi", "Avalon", "Burlock", "Cpt.Rafael", "Corpus", "Ct.Stein", "Cyclone", "DarkHand", "Dora", "DrAtrahasis", "Durante", "Esmeralda", "Faustus", "Flora", "Julia", 
				"Kael", "Kunlun", "Lamia", "Leo", "Mahisha", "Max", "Nemesis", "PrototypeEve", "Taara", "Tangra", "Vanara", "Demon", "DragonKnight", "Vagabond", "BovineCaptain", "Siren", "ForestHunter", 
				"Sirena", "ForestArcher", "Atlas", "Pele", "Griffin", "AncientDoll", "DrTerror", "Elvira", "Dahlia", "Grim", "DoomCaster", "BerserkKing", "OgreChamp", "OgreGuard", "Astaroth", "Broken Doll", "Frosty", "Harpooner", "BambooWarrior", "Driller" };

			// Each list is passed with a different offset (0, 1000 or 2000). Adding or reordering
			// names changes the position that each name's index maps to.
			CreateCharacterEditorButtonMenu(resString, 0);
		}
		else if(editorTBUnitType == UNIT_TYPE.MINION)
		{
			string[] resString = {	"1-Aeshma", "2-Aeshma", "1-Amur", "2-Amur", "1-Andi", "2-Andi", "1-Avalon", "2-Avalon", "1-Burlock", "2-Burlock", "1-Cpt.Rafael", "2-Cpt.Rafael", "1-Corpus", "2-Corpus", "1-Ct.Stein", "2-Ct.Stein", "1-Cyclone", "2-Cyclone", "1-DarkHand", "2-DarkHand", "1-Dora", "2-Dora", "1-DrAtrahasis", "2-DrAtrahasis",
				"1-Durante", "2-Durante", "1-Esmeralda", "2-Esmeralda", "1-Faustus", "2-Faustus", "1-Flora", "2-Flora", "1-Julia", "2-Julia", "1-Kael", "2-Kael", "1-Kunlun", "2-Kunlun", "1-Lamia", "2-Lamia", "1-Leo", "2-Leo", "1-Mahisha", "2-Mahisha", "1-Max", "2-Max", "1-Nemesis", "2-Nemesis", "1-PrototypeEve", "2-PrototypeEve", "1-Taara", "2-Taara", "1-Tangra", "2-Tangra", "1-Vanara", "2-Vanara" ,"1-PlayerUnit","2-PlayerUnit",
				"ElviraClone","stone azrael", "Ogre", "Stone Pazuzu" , "Berserker shaman", "Berserker warrior", "Metal Jaw" , "Patrol" , "Elite Skeleton" , "Elite Ghoul" , "Ogre Mage" };

			CreateCharacterEditorButtonMenu(resString, 1000);
		}
		else if(editorTBUnitType == UNIT_TYPE.NEUTRAL)
		{
			string[] resString = { "CrystalGolem", "DesertDragon", "Stone Golem", "Iron Golem", "DesertDragonBlue", "DesertDragonRed", "WaterElemenal", "WindElemental", "PoisonElemental", "Summit Guardian", "Ghost Knight", "Ghost Archer", "Fire Elemental" , "Hell Crowd", "Fluffy" , "Stinger", "Wulf", "CorruptedTree", "ForesGuard", "Swamp Guard", "forestKing", "SwampQuuen" };

			CreateCharacterEditorButtonMenu(resString, 2000);
		}
	}

	#endregion
}
