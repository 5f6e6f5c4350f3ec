/*
 * Holds the enemy prefabs and wave tables for stages. It picks the wave table whose stage range
 * covers a given stage number and maps each spawn type to a prefab.
 */
using UnityEngine;

public class SceneWaveData : MonoBehaviour
{
	public GameObject _mob = null;
	public GameObject _mobP = null;
	public GameObject _mobBoss = null;
	public GameObject _mobBossP = null;
	
	public GameObject _mobRobotLv1 = null;
	public GameObject _mobRobotLv2 = null;
	
	public StageWaveData[] _stageWaveDataArray;
	
	/// <returns>
	/// The stage wave data.
	/// </returns>
	/// <param name='stage'>
	/// 从1开始递增
	/// </param>
	public StageWaveData getStageWaveData(int stage)
	{
		//后面的优于前面的数据
		for(int i=_stageWaveDataArray.Length-1; i >= 0; --i)
		{
			// Scanning from the end lets later entries win where ranges overlap. With 1–10 at
			// index 0 and 5–6 at index 1, stage 5 returns index 1 and stage 7 returns index 0; a
			// stage with no match returns null.
			if(stage >= _stageWaveDataArray[i]._stageBegin && stage <= _stageWaveDataArray[i]._stageEnd)
			{
				return _stageWaveDataArray[i];
			}
		}	
		return null;
	}
	
	public GameObject getGameObjectOfType(WaveSpawnType type)
	{
		switch(type)
		{
		case WaveSpawnType.MOB_NORMAL:
			return _mob;
			
		case WaveSpawnType.MOB_NORMAL_P:
			return _mobP;

		case WaveSpawnType.MOB_BOSS:
			return _mobBoss;
			
		case WaveSpawnType.MOB_BOSS_P:
			return _mobBossP;
			
		case WaveSpawnType.MOB_ROBOT_LV1:
			return _mobRobotLv1;
			
		case WaveSpawnType.MOB_ROBOT_LV2:
			return _mobRobotLv2;
			
		case WaveSpawnType.MOB_RANDOM_EXCEPT_ROBOT:
			// The int overload of Random.Range yields 0 to 3; that value is cast to the enum and
			// resolved by the other cases.
			return getGameObjectOfType((WaveSpawnType)Mathf.Floor(Random.Range(0, 4)));
			
		default:
			return null;
		}
	}
}
