using UnityEngine;

/// <summary>
/// 波次数据
/// </summary>
[System.Serializable]
public class WaveData
{
	public int _timeToSpawn;						//waveTime 从战斗开始到当前波次刷新所消耗的时间

	public int _spawnCount;							//波次美刷新一次所刷新的敌人数量
	public WaveSpawnType _spawnType;				//该波次敌人的类型
}

/// <summary>
/// Spawns _spawnCount enemies every _intervalToSpawn until _maxSpawnCount is reached.
/// </summary>
[System.Serializable]
public class RandWaveData
{
	public int _timeToSpawn;						//waveTime 从战斗开始到当前波次刷新所消耗的时间
	
	public int _maxSpawnCount;						//波次刷新总共刷新敌人个数
	public int _intervalToSpawn;					//波次每次刷新的时间间隔
	public int _spawnCount;							//波次刷新一次所刷新的敌人数量
	public WaveSpawnType _spawnType;				//该波次敌人的类型

	/// <summary>
	/// _lastSpawnTime and _curSpawnCount are runtime progress. They are hidden in the inspector but
	/// still serialized.
	/// </summary>
	[HideInInspector]
	public float _lastSpawnTime;					//上次波次刷新时间

	[HideInInspector]
	public int _curSpawnCount;						//目前该波次总共刷新的敌人个数
	
	public int _afterSpawnedCount = -1;				//敌人在被刷出后_waitingBeforeSpawndCount个之后开始刷新
													//仅当值不为-1时有效
}

[System.Serializable]
public class MobUpgradeData
{
	public float _lifeMultiplier = 0;
	public float _speedMultiplier = 0;
	public float _powerMultiplier = 0;
	public float _scoreMultiplier = 0;
}

/// <summary>
/// 一个关卡所有的WaveData组成的数组的组件
/// </summary>
[System.Serializable]
public class StageWaveData
{
	//起始关卡
	public int _stageBegin;
	//结束关卡
	public int _stageEnd;
	
	
	//从战斗开始到战斗结束所刷新的敌人总数量
	public int _maxSpawnCount;

	//单位时间内最大的敌人数量 Time = 5Sec
	public int _maxMobCountInTime;

	public MobUpgradeData _mobUpgradeData;
	
	public WaveData[] _waveDataArray;
	
	public RandWaveData[] _randWaveDataArray;
}
