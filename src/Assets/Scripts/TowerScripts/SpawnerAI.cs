/*
 * Spawns enemy waves for the loaded scene. Awake picks a per-level table of wave sizes and caches
 * the spawn points and the UI root. Update fires a wave whenever the shared GameVars wave timer
 * reaches zero, and a per-level method then decides which prefab and spawn point each mob in that
 * wave uses. Every mob goes through CreateMob, which parents a copy of the prefab under the UI
 * root and lines it up diagonally behind its spawn point. Cnt counts fired waves and indexes
 * waveAmount, while GameVars.waveNumber selects the wave's makeup; the level methods rely on the
 * two moving in step, while "HardLevel" scenes draw random sizes, prefabs and spawn points
 * instead.
 */
using AMAnalytics = AnalyticsManager.AnalyticsManager;
using UnityEngine;

public class SpawnerAI : MonoBehaviour
{
	/// <summary>
	/// Mob count per wave, indexed by Cnt. Awake replaces it with a ten-entry table for Level 1 to
	/// Level 7; other scene names keep whatever value was set before Awake.
	/// </summary>
	public int[] waveAmount;
	/// <summary>
	/// Enemy prefabs, indexed directly by the level methods. Levels 6 and 7 index up to 13, so
	/// those scenes need at least 14 entries. Each prefab needs a UISprite and an EnemyAI component
	/// for CreateMob.
	/// </summary>
	public GameObject[] Enemies;
	/// <summary>
	/// Parent for every spawned mob. Awake overwrites any assigned value with the object named "UI
	/// Root".
	/// </summary>
	public GameObject Root;
	/// <summary>
	/// Scratch reference to the prefab's sprite, used only inside CreateMob to size the spacing
	/// between mobs.
	/// </summary>
	private UISprite _sprite;
	/// <summary>
	/// Static, so these are shared by every SpawnerAI and survive scene loads until Start resets
	/// Cnt and RandomUnits. Cnt counts fired waves; RandomUnits is the exclusive upper bound of the
	/// prefab indices HardLevel may draw from.
	/// </summary>
	public static int Cnt = 0, RandomUnits, TypesCountsOnScene;
	
	
	void Awake()
	{
		// TypesCountsOnScene only records the prefab count; nothing in this class reads it.
		TypesCountsOnScene = Enemies.Length;
		// Spawn points are stored in GameVars so other scripts share them. Single-point levels use
		// entry 0, Levels 4 to 7 also use entry 1, and HardLevel picks among all of them.
		GameVars.SpawnPoints = GameObject.FindGameObjectsWithTag("spawn");
		Root = GameObject.Find("UI Root");
		
		// Each table has ten entries, one per wave, matching the waveNumber < 10 limit in Update.
		switch (Application.loadedLevelName)
		{
		case "Level 1":
			waveAmount = new int[]{4, 10, 15, 10, 20, 26, 40, 30, 3, 63};
			break;
		case "Level 2":
			waveAmount = new int[]{45, 32, 4, 63, 36, 3, 35, 8, 10, 128};
			
			break;
		case "Level 3":
			waveAmount = new int[]{50, 50, 35, 57, 88, 15, 15, 82, 75, 1};
			
			break;
		case "Level 4":
			waveAmount = new int[]{40, 28, 10, 30, 45, 45, 1, 40, 40, 16};
			break;
		case "Level 5":
			waveAmount = new int[]{15, 9, 23, 25, 40, 20, 1, 49, 50, 81};
			break;
		case "Level 6":
			waveAmount = new int[]{40, 28, 2, 35, 35, 65, 21, 70, 2, 72};
			break;
		case "Level 7":
			waveAmount = new int[]{35, 40, 15, 30, 1, 20, 60, 1, 2, 4};
			break;
		}
	}
	
	void Start()
	{
		// Start runs after every Awake, so the static counters are reset before the first Update
		// of this scene. A RandomUnits of 2 limits the first HardLevel wave to Enemies[0] and
		// Enemies[1].
		Cnt = 0;
		RandomUnits = 2;
	}
	
	
	void Update()
	{
		// A wave fires only when the shared delay timer has run out and fewer than ten waves have
		// been counted. The timer is rearmed at the end of this block, so each expiry triggers
		// exactly one wave.
		if (GameVars.waveDelayTimer <= 0 && GameVars.waveNumber < 10)
		{
			// Each branch also checks GameVars.isOver. When it is set no mobs spawn, but Cnt,
			// waveNumber and the timer below still advance.
			if (Application.loadedLevelName == "Level 1" && !GameVars.isOver)
			{
				// Levels 1 to 3 pass a single spawn point; Levels 4 to 7 and HardLevel receive the
				// whole array and choose a point per mob.
				Level1Waves(GameVars.SpawnPoints[0]);
			}
			else if (Application.loadedLevelName == "Level 2" && !GameVars.isOver)
			{
				Level2Waves(GameVars.SpawnPoints[0]);
			}
			else if (Application.loadedLevelName == "Level 3" && !GameVars.isOver)
			{
				Level3Waves(GameVars.SpawnPoints[0]);
			}
			else if (Application.loadedLevelName == "Level 4" && !GameVars.isOver)
			{
				Level4Waves(GameVars.SpawnPoints);
			}
			else if (Application.loadedLevelName == "Level 5" && !GameVars.isOver)
			{
				Level5Waves(GameVars.SpawnPoints);
			}
			else if (Application.loadedLevelName == "Level 6" && !GameVars.isOver)
			{
				Level6Waves(GameVars.SpawnPoints);
			}
			else if (Application.loadedLevelName == "Level 7" && !GameVars.isOver)
			{
				Level7Waves(GameVars.SpawnPoints);
			}
			else if (Application.loadedLevelName == "HardLevel" && !GameVars.isOver)
			{
				HardLevel(GameVars.SpawnPoints);
				// The pool of random prefabs grows by one per HardLevel wave until it covers the
				// whole array: wave 1 draws from 2 types, wave 2 from 3, and so on.
				if (RandomUnits < Enemies.Length)
				{
					RandomUnits += 1;
				}
			}
			// Cnt advances after the spawn, so the level methods read waveAmount[Cnt] for the wave
			// being fired. Starting from 0, it reaches 1 after the first wave.
			Cnt += 1;
			// HardLevel never advances waveNumber, so the waveNumber < 10 check keeps passing and
			// a new wave comes each time the timer runs out.
			if (Application.loadedLevelName != "HardLevel")
			{
				GameVars.waveNumber++;
			}
			GameVars.waveDelayTimer = GameVars.waveCooldown;
		}
	}
	
	
		/// <summary>
		/// Level 1 waves from one spawn point. Prefab indices are relative to Cnt, so they resolve
		/// to fixed slots only while Cnt equals waveNumber: in wave 5, Enemies[Cnt - 5] is
		/// Enemies[0]. Wave 5's 26 mobs then split into 10 of Enemies[0], 7 of Enemies[1], 4 of
		/// Enemies[2] and 5 of Enemies[3].
		/// </summary>
		void Level1Waves(GameObject spawnPoint)
	{
		// j always equals i here. i is the mob's place in the wave and sets its offset in
		// CreateMob, while j picks the prefab band.
		for(int i = 0, j = 0; i < waveAmount[Cnt]; i++)
		{
			switch (GameVars.waveNumber)
			{
			case 0:
				CreateMob(Enemies[Cnt], spawnPoint, i);
				// The analytics level start is sent once, with the first mob of the first wave.
				if (i == 0)
				{
					AMAnalytics.EventManager.StartLevel (Application.loadedLevelName, "Normal");
				}
				break;
			case 1:
				if (j < 5)
				{
					CreateMob(Enemies[Cnt - 1], spawnPoint, i);
				}
				else if (j >= 5)
				{
					CreateMob(Enemies[Cnt], spawnPoint, i);
				}
				break;
			case 2:
			case 3:
			case 4:
				CreateMob(Enemies[Cnt - 2], spawnPoint, i);
				break;
			case 5:
				if (j < 10)
				{
					CreateMob(Enemies[Cnt - 5], spawnPoint, i);
				}
				else if (j >= 10 && j < 17)
				{
					CreateMob(Enemies[Cnt - 4], spawnPoint, i);
				}
				else if (j >= 17 && j < 21)
				{
					CreateMob(Enemies[Cnt - 3], spawnPoint, i);
				}
				else if (j >= 21)
				{
					CreateMob(Enemies[Cnt - 2], spawnPoint, i);
				}
				break;
			case 6:
			case 7:
				// Waves 6 and 7 use the speed-boosting overload, so these mobs move at 2.5 times
				// their normal speed. With Cnt at 6 and 7 they are Enemies[0] and Enemies[1].
				CreateMob(Enemies[Cnt - 6], spawnPoint, i, true);
				break;
			case 8:
				CreateMob(Enemies[Cnt - 4], spawnPoint, i);
				break;
			case 9:
				// With a wave size of 63 and Cnt at 9, this gives 3 of Enemies[4], 20 each of
				// Enemies[0] and Enemies[1], then 10 each of Enemies[2] and Enemies[3].
				if (j < 3)
				{
					CreateMob(Enemies[Cnt - 5], spawnPoint, i);
				}
				else if (j >= 3 && j < 23)
				{
					CreateMob(Enemies[Cnt - 9], spawnPoint, i);
				}
				else if (j >= 23 && j < 43)
				{
					CreateMob(Enemies[Cnt - 8], spawnPoint, i);
				}
				else if (j >= 43 && j < 53)
				{
					CreateMob(Enemies[Cnt - 7], spawnPoint, i);
				}
				else if (j >= 53)
				{
					CreateMob(Enemies[Cnt - 6], spawnPoint, i);
				}
				break;
			}
			j++;
		}
	}
	
	/// <summary>
	/// Level 2 from one spawn point, with prefab indices relative to Cnt as in Level 1, reaching up
	/// to Cnt + 3. Wave 0's 45 mobs, for example, split into 20 of Enemies[0], 15 of Enemies[1] and
	/// 10 of Enemies[2].
	/// </summary>
	void Level2Waves(GameObject spawnPoint)
	{
		for(int i = 0, j = 0; i < waveAmount[Cnt]; i++)
		{
			switch (GameVars.waveNumber)
			{
			case 0:
				if (j < 20)
				{
					CreateMob(Enemies[Cnt], spawnPoint, i);
					if (i == 0)
					{
						AMAnalytics.EventManager.StartLevel (Application.loadedLevelName, "Normal");
					}
				}
				else if (j >= 20 && j < 35)
				{
					CreateMob(Enemies[Cnt + 1], spawnPoint, i);
				}
				else if (j >= 35 && j < 45)
				{
					CreateMob(Enemies[Cnt + 2], spawnPoint, i);
				}
				break;
			case 1:
				// Wave 1 has 32 mobs: the first 2 use Enemies[4] and the remaining 30 use
				// Enemies[3].
				if (j < 2)
				{
					CreateMob(Enemies[Cnt + 3], spawnPoint, i);
				}
				else if (j >= 2)
				{
					CreateMob(Enemies[Cnt + 2], spawnPoint, i);
				}
				break;
			case 2:
				if (j < 1)
				{
					CreateMob(Enemies[Cnt + 3], spawnPoint, i);
				}
				else if (j >= 1)
				{
					CreateMob(Enemies[Cnt + 2], spawnPoint, i);
				}
				break;
			case 3:
				if (j < 10)
				{
					CreateMob(Enemies[Cnt - 3], spawnPoint, i);
				}
				else if (j >= 10 && j < 30)
				{
					CreateMob(Enemies[Cnt - 2], spawnPoint, i);
				}
				else if (j >= 30 && j < 33)
				{
					CreateMob(Enemies[Cnt + 1], spawnPoint, i);
				}
				else if (j >= 33)
				{
					CreateMob(Enemies[Cnt - 1], spawnPoint, i);
				}
				break;
			case 4:
				if (j < 2)
				{
					CreateMob(Enemies[Cnt + 2], spawnPoint, i);
				}
				else if (j >= 2 && j < 6)
				{
					CreateMob(Enemies[Cnt], spawnPoint, i);
				}
				else if (j >= 6)
				{
					CreateMob(Enemies[Cnt - 3], spawnPoint, i);
				}
				break;
			case 5:
				CreateMob(Enemies[Cnt + 1], spawnPoint, i);
				break;
			case 6:
				// All 35 mobs of wave 6 get boosted speed: 30 of Enemies[2], 2 of Enemies[5], then
				// 3 of Enemies[4].
				if (j < 30)
				{
					CreateMob(Enemies[Cnt - 4], spawnPoint, i, true);
				}
				else if (j >= 30 && j < 32)
				{
					CreateMob(Enemies[Cnt - 1], spawnPoint, i, true);
				}
				else if (j >= 32)
				{
					CreateMob(Enemies[Cnt - 2], spawnPoint, i, true);
				}
				break;
			case 7:
				if (j < 4)
				{
					CreateMob(Enemies[Cnt - 2], spawnPoint, i);
				}
				else if (j >= 4)
				{
					CreateMob(Enemies[Cnt - 1], spawnPoint, i);
				}
				break;
			case 8:
				CreateMob(Enemies[Cnt - 2], spawnPoint, i);
				break;
			case 9:
				// The final wave's 128 mobs: 7 of Enemies[6], 40 of Enemies[2], 4 of Enemies[5], 7
				// of Enemies[4], 30 of Enemies[0] and 40 of Enemies[1].
				if (j < 7)
				{
					CreateMob(Enemies[Cnt - 3], spawnPoint, i);
				}
				else if (j >= 7 && j < 47)
				{
					CreateMob(Enemies[Cnt - 7], spawnPoint, i);
				}
				else if (j >= 47 && j < 51)
				{
					CreateMob(Enemies[Cnt - 4], spawnPoint, i);
				}
				else if (j >= 51 && j < 58)
				{
					CreateMob(Enemies[Cnt - 5], spawnPoint, i);
				}
				else if (j >=58 && j < 88)
				{
					CreateMob(Enemies[Cnt - 9], spawnPoint, i);
				}
				else if (j >= 88)
				{
					CreateMob(Enemies[Cnt - 8], spawnPoint, i);
				}
				break;
			}	
			j++;
		}
	}
	
	/// <summary>
	/// Level 3 from one spawn point. Waves 0 to 3 and the first bands of wave 4 index relative to
	/// Cnt; the remaining bands use fixed slots, which read the same whatever Cnt is.
	/// </summary>
	void Level3Waves(GameObject spawnPoint)
	{
		for(int i = 0, j = 0; i < waveAmount[Cnt]; i++)
		{
			switch (GameVars.waveNumber)
			{
			case 0:
				// Wave 0's 50 mobs: 10 of Enemies[2], 5 of Enemies[5], 20 of Enemies[0] and 15 of
				// Enemies[1].
				if (j < 10)
				{
					CreateMob(Enemies[Cnt + 2], spawnPoint, i);
					if (i == 0)
					{
						AMAnalytics.EventManager.StartLevel (Application.loadedLevelName, "Normal");
					}
				}
				else if (j >= 10 && j < 15)
				{
					CreateMob(Enemies[Cnt + 5], spawnPoint, i);
				}
				else if (j >= 15 && j < 35)
				{
					CreateMob(Enemies[Cnt], spawnPoint, i);
				}
				else if (j >= 35)
				{
					CreateMob(Enemies[Cnt + 1], spawnPoint, i);
				}
				break;
			case 1:
				if (j < 3)
				{
					CreateMob(Enemies[Cnt + 6], spawnPoint, i);
				}
				else if (j >= 3 && j < 10)
				{
					CreateMob(Enemies[Cnt + 5], spawnPoint, i);
				}
				else if (j >= 10)
				{
					CreateMob(Enemies[Cnt - 1], spawnPoint, i);
				}
				break;
			case 2:
				if (j < 7)
				{
					CreateMob(Enemies[Cnt + 4], spawnPoint, i);
				}
				else if (j >= 7 && j < 17)
				{
					CreateMob(Enemies[Cnt + 3], spawnPoint, i);
				}
				else if (j >= 17 && j < 32)
				{
					CreateMob(Enemies[Cnt], spawnPoint, i);
				}
				else if (j >= 32)
				{
					CreateMob(Enemies[Cnt + 3], spawnPoint, i);
				}
				break;
			case 3:
				if (j < 5)
				{
					CreateMob(Enemies[Cnt + 1], spawnPoint, i);
				}
				else if (j >= 5 && j < 10)
				{
					CreateMob(Enemies[Cnt + 2], spawnPoint, i);
				}
				else if (j >= 10 && j < 15)
				{
					CreateMob(Enemies[Cnt + 3], spawnPoint, i);
				}
				else if (j >= 15)
				{
					CreateMob(Enemies[Cnt - 1], spawnPoint, i);
				}
				break;
			case 4:
				// Wave 4's 88 mobs: 20 of Enemies[2], 8 of Enemies[5], 30 of Enemies[0] and 30 of
				// Enemies[1].
				if (j < 20)
				{
					CreateMob(Enemies[Cnt - 2], spawnPoint, i);
				}
				else if (j >= 20 && j < 28)
				{
					CreateMob(Enemies[Cnt + 1], spawnPoint, i);
				}
				else if (j >= 28 && j < 58)
				{
					CreateMob(Enemies[0], spawnPoint, i);
				}
				else if (j >= 58)
				{
					CreateMob(Enemies[1], spawnPoint, i);
				}
				break;
			case 5:
				CreateMob(Enemies[8], spawnPoint, i);
				break;
			case 6:
				CreateMob(Enemies[6], spawnPoint, i);
				break;
			case 7:
				if (j < 20)
				{
					CreateMob(Enemies[1], spawnPoint, i);
				}
				else if (j >= 20 && j < 50)
				{
					CreateMob(Enemies[0], spawnPoint, i);
				}
				else if (j >= 50 && j < 70)
				{
					CreateMob(Enemies[3], spawnPoint, i);
				}
				else if (j >= 70 && j < 75)
				{
					CreateMob(Enemies[5], spawnPoint, i);
				}
				else if (j >= 75)
				{
					CreateMob(Enemies[8], spawnPoint, i);
				}
				break;
			case 8:
				if (j < 15)
				{
					CreateMob(Enemies[4], spawnPoint, i);
				}
				else if (j >= 15 && j < 45)
				{
					CreateMob(Enemies[0], spawnPoint, i);
				}
				else if (j >= 45 && j < 65)
				{
					CreateMob(Enemies[3], spawnPoint, i);
				}
				else if (j >= 65)
				{
					CreateMob(Enemies[5], spawnPoint, i);
				}
				break;
			case 9:
				// The last wave has a size of 1, so it is a single Enemies[9].
				CreateMob(Enemies[9], spawnPoint, i);
				break;
			}
			j++;
		}
	}
	
	/// <summary>
	/// Level 4 mixes two spawn points, so GameVars.SpawnPoints needs at least two entries; it uses
	/// fixed prefab slots up to Enemies[11]. Because i keeps counting across the whole wave, mobs
	/// that switch to the second point keep their wave-wide offset: in wave 4, the first Enemies[3]
	/// at spawnPoint[1] is placed 10 steps back.
	/// </summary>
	void Level4Waves(GameObject[] spawnPoint)
	{
		for(int i = 0, j = 0; i < waveAmount[Cnt]; i++)
		{
			switch (GameVars.waveNumber)
			{
			case 0:
				if (j < 15)
				{
					CreateMob(Enemies[0], spawnPoint[0], i);
					if (i == 0)
					{
						AMAnalytics.EventManager.StartLevel (Application.loadedLevelName, "Normal");
					}
				}
				else if (j >= 15 && j < 35)
				{
					CreateMob(Enemies[2], spawnPoint[0], i);
				}
				else if (j >= 35)
				{
					CreateMob(Enemies[4], spawnPoint[0], i);
				}
				break;
			case 1:
				if (j < 3)
				{
					CreateMob(Enemies[6], spawnPoint[0], i);
				}
				else if (j >= 3 && j < 13)
				{
					CreateMob(Enemies[3], spawnPoint[0], i);
				}
				else if (j >= 13)
				{
					CreateMob(Enemies[1], spawnPoint[0], i);
				}
				break;
			case 2:
				CreateMob(Enemies[6], spawnPoint[1], i);
				break;
			case 3:
				if (j < 5)
				{
					CreateMob(Enemies[11], spawnPoint[1], i);
				}
				else if (j >= 5)
				{
					CreateMob(Enemies[0], spawnPoint[1], i);
				}
				break;
			case 4:
				if (j < 10)
				{
					CreateMob(Enemies[11], spawnPoint[0], i);
				}
				else if (j >= 10 && j < 40)
				{
					CreateMob(Enemies[3], spawnPoint[1], i);
				}
				else if (j >= 40)
				{
					CreateMob(Enemies[6], spawnPoint[1], i);
				}
				break;
			case 5:
				if (j < 7)
				{
					CreateMob(Enemies[4], spawnPoint[0], i);
				}
				else if (j >= 7 && j < 10)
				{
					CreateMob(Enemies[5], spawnPoint[1], i);
				}
				else if (j >= 10 && j < 15)
				{
					CreateMob(Enemies[8], spawnPoint[1], i);
				}
				else if (j >= 15)
				{
					CreateMob(Enemies[1], spawnPoint[1], i);
				}
				break;
			case 6:
				// This wave's size of 1 makes it a single Enemies[9] at the second point.
				CreateMob(Enemies[9], spawnPoint[1], i);
				break;
			case 7:
				if (j < 15)
				{
					CreateMob(Enemies[11], spawnPoint[0], i);
				}
				else if (j >= 15 && j < 20)
				{
					CreateMob(Enemies[6], spawnPoint[0], i);
				}
				else if (j >= 20)
				{
					CreateMob(Enemies[2], spawnPoint[1], i);
				}
				break;
			case 8:
				if (j < 10)
				{
					CreateMob(Enemies[7], spawnPoint[0], i);
				}
				else if (j >= 10 && j < 30)
				{
					CreateMob(Enemies[0], spawnPoint[0], i);
				}
				else if (j >= 30)
				{
					CreateMob(Enemies[5], spawnPoint[1], i);
				}
				break;
			case 9:
				if (j < 10)
				{
					CreateMob(Enemies[11], spawnPoint[0], i);
				}
				else if (j >= 10 && j < 15)
				{
					CreateMob(Enemies[5], spawnPoint[0], i);
				}
				else if (j >= 15)
				{
					CreateMob(Enemies[9], spawnPoint[1], i);
				}
				break;
			}
			j++;
		}
	}
	/// <summary>
	/// Level 5 follows Level 4's two-point pattern, with fixed slots up to Enemies[12].
	/// </summary>
	void Level5Waves(GameObject[] spawnPoint)
	{
		for(int i = 0, j = 0; i < waveAmount[Cnt]; i++)
		{
			switch (GameVars.waveNumber)
			{
			case 0:
				if (j < 5)
				{
					CreateMob(Enemies[11], spawnPoint[0], i);
					if (i == 0)
					{
						AMAnalytics.EventManager.StartLevel (Application.loadedLevelName, "Normal");
					}
				}
				else if (j >= 5)
				{
					CreateMob(Enemies[2], spawnPoint[1], i);
				}
				break;
			case 1:
				if (j < 5)
				{
					CreateMob(Enemies[4], spawnPoint[0], i);
				}
				else if (j >= 5 && j < 8)
				{
					CreateMob(Enemies[7], spawnPoint[0], i);
				}
				else if (j >= 8)
				{
					CreateMob(Enemies[6], spawnPoint[1], i);
				}
				break;
			case 2:
				if (j < 3)
				{
					CreateMob(Enemies[12], spawnPoint[1], i);
				}
				else if (j >= 3 && j < 13)
				{
					CreateMob(Enemies[0], spawnPoint[0], i);
				}
				else if (j >= 13)
				{
					CreateMob(Enemies[2], spawnPoint[1], i);
				}
				break;
			case 3:
				if (j < 20)
				{
					CreateMob(Enemies[1], spawnPoint[0], i);
				}
				else if (j >= 20 && j < 22)
				{
					CreateMob(Enemies[12], spawnPoint[0], i);
				}
				else if (j >= 22)
				{
					CreateMob(Enemies[6], spawnPoint[1], i);
				}
				break;
			case 4:
				if (j < 5)
				{
					CreateMob(Enemies[8], spawnPoint[0], i);
				}
				else if (j >= 5 && j < 20)
				{
					CreateMob(Enemies[3], spawnPoint[1], i);
				}
				else if (j >= 20)
				{
					CreateMob(Enemies[0], spawnPoint[1], i);
				}
				break;
			case 5:
				if (j < 5)
				{
					CreateMob(Enemies[6], spawnPoint[1], i);
				}
				else if (j >= 5 && j < 10)
				{
					CreateMob(Enemies[12], spawnPoint[1], i);
				}
				else if (j >= 10 && j < 15)
				{
					CreateMob(Enemies[11], spawnPoint[1], i);
				}
				else if (j >= 15)
				{
					CreateMob(Enemies[5], spawnPoint[0], i);
				}
				break;
			case 6:
				// This wave's size of 1 makes it a single Enemies[9] at the first point.
				CreateMob(Enemies[9], spawnPoint[0], i);
				break;
				case 7:
				if (j < 10)
				{
					CreateMob(Enemies[0], spawnPoint[0], i);
				}
				else if (j >= 10 && j < 30)
				{
					CreateMob(Enemies[2], spawnPoint[1], i);
				}
				else if (j >= 30 && j < 40)
				{
					CreateMob(Enemies[4], spawnPoint[0], i);
				}
				else if (j >= 40 && j < 45)
				{
					CreateMob(Enemies[5], spawnPoint[1], i);
				}
				else if (j >= 45)
				{
					CreateMob(Enemies[6], spawnPoint[0], i);
				}
				 break;
			case 8:
				if (j < 20)
				{
					CreateMob(Enemies[11], spawnPoint[0], i);
				}
				else if (j >= 20 && j < 30)
				{
					CreateMob(Enemies[5], spawnPoint[0], i);
				}
				else if (j >= 30)
				{
					CreateMob(Enemies[2], spawnPoint[1], i);
				}
				break;
			case 9:
				// Wave 9's 81 mobs: one Enemies[10] first, 30 of Enemies[0] at the first point,
				// then 40 of Enemies[2] and 10 of Enemies[8] at the second.
				if (j < 1)
				{
					CreateMob(Enemies[10], spawnPoint[0], i);
				}
				else if (j >= 1 && j < 31)
				{
					CreateMob(Enemies[0], spawnPoint[0], i);
				}
				else if (j >= 31 && j < 71)
				{
					CreateMob(Enemies[2], spawnPoint[1], i);
				}
				else if (j >= 71)
				{
					CreateMob(Enemies[8], spawnPoint[1], i);
				}
				break;
			}
			j++;
		}
	}
	/// <summary>
	/// Level 6, two spawn points, fixed prefab slots up to Enemies[13].
	/// </summary>
	void Level6Waves(GameObject[] spawnPoint)
	{
		for(int i = 0, j = 0; i < waveAmount[Cnt]; i++)
		{
			switch (GameVars.waveNumber)
			{
			case 0:
				if (j < 15)
				{
					CreateMob(Enemies[0], spawnPoint[0], i);
					if (i == 0)
					{
						AMAnalytics.EventManager.StartLevel (Application.loadedLevelName, "Normal");
					}
				}
				else if (j >= 15 && j < 35)
				{
					CreateMob(Enemies[2], spawnPoint[1], i);
				}
				else if (j >= 35)
				{
					// The last 5 of wave 0's 40 mobs are boosted Enemies[4].
					CreateMob(Enemies[4], spawnPoint[0], i, true);
				}
				break;
			case 1:
				if (j < 20)
				{
					CreateMob(Enemies[1], spawnPoint[0], i);
				}
				else if (j >= 20 && j < 25)
				{
					CreateMob(Enemies[5], spawnPoint[1], i);
				}
				else if (j >= 25)
				{
					CreateMob(Enemies[6], spawnPoint[0], i);
				}
				break;
			case 2:
				// The spawn point is chosen by j itself. The table gives this wave 2 mobs, so one
				// Enemies[13] goes to each of the first two spawn points.
				CreateMob(Enemies[13], spawnPoint[j], i);
				break;
			case 3:
				if (j < 10)
				{
					CreateMob(Enemies[4], spawnPoint[0], i);
				}
				else if (j >= 10 && j < 15)
				{
					CreateMob(Enemies[5], spawnPoint[1], i);
				}
				else if (j >= 15 && j < 25)
				{
					CreateMob(Enemies[7], spawnPoint[0], i);
				}
				else if (j >= 25)
				{
					CreateMob(Enemies[11], spawnPoint[0], i);
				}
				break;
			case 4:
				if (j < 10)
				{
					CreateMob(Enemies[5], spawnPoint[0], i);
				}
				else if (j >= 10 && j < 15)
				{
					CreateMob(Enemies[6], spawnPoint[1], i);
				}
				else if (j >= 15)
				{
					CreateMob(Enemies[3], spawnPoint[0], i);
				}
				break;
			case 5:
				if (j < 10)
				{
					CreateMob(Enemies[6], spawnPoint[0], i);
				}
				else if (j >= 10 && j < 15)
				{
					CreateMob(Enemies[13], spawnPoint[1], i);
				}
				else if (j >= 15 && j < 45)
				{
					CreateMob(Enemies[0], spawnPoint[1], i);
				}
				else if (j >= 45)
				{
					CreateMob(Enemies[2], spawnPoint[0], i);
				}
				break;
			case 6:
				if (j < 1)
				{
					CreateMob(Enemies[10], spawnPoint[0], i);
				}
				else if (j >= 1 && j < 11)
				{
					CreateMob(Enemies[5], spawnPoint[1], i);
				}
				else if (j >= 11)
				{
					CreateMob(Enemies[6], spawnPoint[1], i);
				}
				break;
			case 7:
				if (j < 30)
				{
					CreateMob(Enemies[1], spawnPoint[0], i);
				}
				else if (j >= 30 && j < 50)
				{
					CreateMob(Enemies[4], spawnPoint[1], i);
				}
				else if (j >= 50 && j < 60)
				{
					CreateMob(Enemies[5], spawnPoint[0], i);
				}
				else if (j >= 60)
				{
					CreateMob(Enemies[8], spawnPoint[1], i);
				}
				break;
			case 8:
				// As in wave 2, this wave has 2 mobs, one Enemies[9] per spawn point, indexed by
				// j.
				CreateMob(Enemies[9], spawnPoint[j], i);
				break;
			case 9:
				if (j < 1)
				{
					CreateMob(Enemies[10], spawnPoint[0], i);
				}
				else if (j >= 1 && j < 2)
				{
					CreateMob(Enemies[9], spawnPoint[1], i);
				}
				else if (j >= 2 && j < 12)
				{
					CreateMob(Enemies[13], spawnPoint[1], i);
				}
				else if (j >= 12 && j < 42)
				{
					CreateMob(Enemies[0], spawnPoint[0], i);
				}
				else if (j >= 42)
				{
					CreateMob(Enemies[1], spawnPoint[1], i);
				}
				break;
			}
			j++;
		}
	}
	/// <summary>
	/// Level 7, two spawn points, fixed slots up to Enemies[13]; several waves use the
	/// speed-boosting overload.
	/// </summary>
	void Level7Waves(GameObject[] spawnPoint)
	{
		for(int i = 0, j = 0; i < waveAmount[Cnt]; i++)
		{
			switch (GameVars.waveNumber)
			{
			case 0:
				if (j < 20)
				{
					// Wave 0's 35 mobs: 20 boosted Enemies[0] at the first point, then 15
					// Enemies[4] at the second.
					CreateMob(Enemies[0], spawnPoint[0], i, true);
					if (i == 0)
					{
						AMAnalytics.EventManager.StartLevel (Application.loadedLevelName, "Normal");
					}
				}
				else if (j >= 20)
				{
					CreateMob(Enemies[4], spawnPoint[1], i);
				}
				break;
			case 1:
				CreateMob(Enemies[2], spawnPoint[0], i);
				break;
			case 2:
				if (j < 10)
				{
					CreateMob(Enemies[12], spawnPoint[0], i, true);
				}
				else if (j >= 10)
				{
					CreateMob(Enemies[13], spawnPoint[0], i);
				}
				break;
			case 3:
				if (j < 10)
				{
					CreateMob(Enemies[6], spawnPoint[0], i);
				}
				else if (j >= 10 && j < 20)
				{
					CreateMob(Enemies[12], spawnPoint[1], i);
				}
				else if (j >= 20)
				{
					CreateMob(Enemies[11], spawnPoint[1], i);
				}
				break;
			case 4:
				CreateMob(Enemies[9], spawnPoint[1], i);
				break;
			case 5:
				CreateMob(Enemies[5], spawnPoint[1], i);
				break;
			case 6:
				// Wave 6's 60 mobs: 40 boosted Enemies[3] at the first point, then 20 Enemies[7]
				// at the second.
				if (j < 40)
				{
					CreateMob(Enemies[3], spawnPoint[0], i, true);
				}
				else if (j >= 40)
				{
					CreateMob(Enemies[7], spawnPoint[1], i);
				}
				break;
			case 7:
				// This wave's size of 1 makes it a single boosted Enemies[9].
				CreateMob(Enemies[9], spawnPoint[1], i, true);
				break;
			case 8:
				CreateMob(Enemies[10], spawnPoint[1], i);
				break;
			case 9:
				// The last wave's 4 mobs: 2 Enemies[9] at the first point and 2 Enemies[10] at the
				// second.
				if(j < 2)
				{
					CreateMob(Enemies[9], spawnPoint[0], i);
				}
				else if (j >= 2)
				{
					CreateMob(Enemies[10], spawnPoint[1], i);
				}
				break;
			}
			j++;
		}
	}
	
	/// <summary>
	/// Builds a random wave for the HardLevel scene, ignoring waveAmount. Integer Random.Range
	/// excludes its maximum, so a wave has 10 to 49 mobs, each drawn from Enemies[0] to
	/// Enemies[RandomUnits - 1] and placed at any spawn point. The count is evaluated once, in the
	/// loop initializer.
	/// </summary>
	void HardLevel(GameObject[] spawnPoint)
	{
		for (int i = 0, count = UnityEngine.Random.Range(10, 50); i < count; i++)
			{
			// Each mob's point is random but i still grows across the wave, so mobs at one point
			// can show gaps in their diagonal line.
			CreateMob(Enemies[UnityEngine.Random.Range(0, RandomUnits)], spawnPoint[UnityEngine.Random.Range(0, spawnPoint.Length)], i);
			}
	}
	
	
	/// <summary>
	/// Instantiates mob as a child of Root, then places it i steps back along a diagonal from the
	/// spawn point; one step is the sprite's diagonal length. A 30 by 40 sprite gives a step of 50,
	/// so i = 2 sits 100 units left of and 100 above the spawn point in local coordinates. Finally
	/// it tells the enemy's EnemyAI which point it came from.
	/// </summary>
	void CreateMob(GameObject mob, GameObject spawnPoint, int i)
	{
		var enemy = NGUITools.AddChild(Root, mob);
		// The sprite size is read from the prefab passed in, not from the new instance.
		_sprite = mob.GetComponent<UISprite>();
		var w = Mathf.Sqrt(Mathf.Pow(_sprite.width, 2) + Mathf.Pow(_sprite.height, 2));
		// Offsetting both axes by i times the diagonal keeps consecutive mobs from overlapping;
		// the first mob (i = 0) sits exactly on the spawn point.
		enemy.transform.localPosition = new Vector2(spawnPoint.transform.localPosition.x - i * w, spawnPoint.transform.localPosition.y + i * w);
		enemy.GetComponent<EnemyAI>().spawnPoint = spawnPoint;
	}
	
	/// <summary>
	/// Same placement as the three-argument overload. When speedChange is true, the spawned enemy's
	/// CurrentSpeed is then raised by 150 percent.
	/// </summary>
	protected virtual void CreateMob(GameObject mob, GameObject spawnPoint, int i, bool speedChange)
	{
		var enemy = NGUITools.AddChild(Root, mob);
		_sprite = mob.GetComponent<UISprite>();
		var w = Mathf.Sqrt(Mathf.Pow(_sprite.width, 2) + Mathf.Pow(_sprite.height, 2));
		enemy.transform.localPosition = new Vector2(spawnPoint.transform.localPosition.x - i * w, spawnPoint.transform.localPosition.y + i * w);
		enemy.GetComponent<EnemyAI>().spawnPoint = spawnPoint;
		if (speedChange)
		{
			// Adding 1.5 times the current value gives 2.5 times the speed: 4 becomes 10.
			enemy.GetComponent<EnemyAI>().CurrentSpeed += enemy.GetComponent<EnemyAI>().CurrentSpeed * 1.5f;
		}
	}
}
