using UnityEngine;

/// <summary>
/// Unity saves enum fields as these implicit integers 0 to 6, so reordering remaps saved values.
/// </summary>
public enum WaveSpawnType
{
	/// <summary>
	/// 通常風船
	/// </summary>
	MOB_NORMAL,
	/// <summary>
	///ポップ風船
	/// </summary>
	MOB_NORMAL_P,
	/// <summary>
	///通常ボス 洗濯機
	/// </summary>
	MOB_BOSS,
	/// <summary>
	///ポップボス テレビ
	/// </summary>
	MOB_BOSS_P,
	/// <summary>
	///ロボット風船
	/// </summary>
	MOB_ROBOT_LV1,
	/// <summary>
	///ロボット風船C
	/// </summary>
	MOB_ROBOT_LV2,
	/// <summary>
	///野生風船
	/// </summary>
	MOB_RANDOM_EXCEPT_ROBOT,
	
}
