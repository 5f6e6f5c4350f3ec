/*
 * Keeps a scene-wide static table of spawn points, keyed by the name of each object tagged
 * SpawnPoint, with one bool status per point. Other code reads and writes the table through
 * SetPoint and GetPoint. Awake rebuilds the table every time a SpawnCtrl wakes.
 */
using UnityEngine;  
using System.Collections;

public class SpawnCtrl : MonoBehaviour {

  public class MobStruct {  
    public GameObject prefab; 
    public float queueTime;  
    public MobStruct( GameObject g, float t){  
      prefab = g; 
      queueTime = t;
    } 
  }

  /*以下的作用是： 定义关卡最大怪的数量 和 spawnpoint是否被使用，被使用的话则不再生成怪
   */
  public static int spawnPointCount;
  public static Hashtable spawnPointStatus;

  //初始化所有的出生点的状态
  private void Awake () {
    //获得出生点的数量
    GameObject[] spawnPoints = GameObject.FindGameObjectsWithTag ("SpawnPoint");
    spawnPointCount = spawnPoints.Length;

    //申请存储出生点状态的哈希表的空间
    spawnPointStatus = new Hashtable (spawnPointCount);

    if(spawnPoints.Length > 0){
      for (int i = 0; i < spawnPointCount; i++) {
        //给每个键值赋为bool型 默认没有使用过Unused： false；  Used: true
        spawnPointStatus[spawnPoints[i].name] = false;
      }
    }else{
      Debug.Log ("No spawnPoints!");
    }
  }  

  //Use this for initialization  
  private void Start () {   
  }  

  //Update is called once per frame  
  private void Update () {} 

  /*设置出生点的使用状态
  *@param keyName 出生点名称
  *@param keyValue 出生点使用状态
  */
  public static void SetPoint(string keyName, bool keyValue){
    // Unknown names are only logged, so the table never gains keys after Awake.
    if ( spawnPointStatus.ContainsKey(keyName) ) {
      spawnPointStatus [keyName] = keyValue;
      Debug.Log ("okok name: " + keyName + " value: " + keyValue);
    } else {
      Debug.Log ("no such name: " + keyName + " value: " + keyValue);
    }
  }

  /*获取出生点的使用状态
  *@param keyName 出生点名称
  *@return bool  
  */
  public static bool GetPoint(string keyName) {
    // A name that is not in the table yields true.
    if ( spawnPointStatus.ContainsKey(keyName) ) {
      return (bool)spawnPointStatus [keyName];
    } else {
      //当没有找到该名称的出生点时，默认为可生成该出生点怪物。
      return true;
    }
  }

  /*没有用*/
  public static int GetRandomPoint() {
    return -1;
  }

}
