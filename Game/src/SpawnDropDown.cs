/*
 * Periodically drops a random crate prefab at a random free drop point. The points are the objects
 * tagged DropDownPoint found at Start. A point counts as free when it has no children, and each
 * new crate is parented to its point, so the point stays occupied until the crate is removed.
 * Scene-wide caps on objects tagged DropDownObject and DropDownItem stop new drops.
 */
using UnityEngine;

public class SpawnDropDown : MonoBehaviour {
  //Spawn the DropDownObject after this time
  public float dropDownSpawnTime = 0;
  //Spawn the one point max DropDownObject count
  public float maxDropDownCount = 0;
  //Dropdown object array
  public GameObject[] dropDownObjects;
  public GameObject[] dropDownItems;
  private struct spawnPoint {
    public GameObject dropDownPoint;
  }

  private float lastSpawnTime = 0;
  private int spawnPointCount = 0;
  private spawnPoint[] dropDownArray;

  // Use this for initialization
  private void Start () {
    lastSpawnTime = Time.time;

    GameObject[] dropDownPoints = GameObject.FindGameObjectsWithTag ("DropDownPoint");
    if (dropDownPoints.Length > 0) {
      dropDownArray = new spawnPoint[dropDownPoints.Length];
      for (int i = 0; i < dropDownPoints.Length; i++) {
        dropDownArray[i].dropDownPoint = dropDownPoints[i];
      }
    }
  }
  
  // Update is called once per frame
  private void Update () {
    // The timer restarts after every attempt, whether or not a crate spawned; a dropDownSpawnTime
    // of 0 tries every frame.
    if (Time.time > lastSpawnTime + dropDownSpawnTime) {
      SpawnBox();
      lastSpawnTime = Time.time;
    }
  }

  private int SpawnBox(){
    //Limit the Count of the DropDownObjects in scene
    int dropDownCount = GameObject.FindGameObjectsWithTag("DropDownObject").Length;
    // Each tag is checked against the same cap separately. The method returns -1 when capped, 1
    // when a crate spawned, and 0 when no point is free or there are no prefabs.
    if (dropDownCount >= maxDropDownCount) { return -1; }
    //Limit the Count of the DropDownItem in scene
    int dropDownItemCount = GameObject.FindGameObjectsWithTag("DropDownItem").Length;
    if (dropDownItemCount >= maxDropDownCount) { return -1; }

    if(dropDownArray != null && dropDownArray.Length > 0){
      // index collects the free point slots. For example, with points 1 and 3 occupied out of 5,
      // it holds 0, 2 and 4, and freeCount is 3.
      int[] index = new int[dropDownArray.Length];
      int freeCount = 0;
      for (int i = 0; i < dropDownArray.Length; i++) {
        if (dropDownArray[i].dropDownPoint.transform.GetChildCount() == 0) {
          index[freeCount] = i;
          freeCount++;
        }
      }
      if (freeCount > 0) {
        int randomIndex = Random.Range(0, freeCount);
        if (dropDownObjects.Length > 0) {
          GameObject dropDownObj = Instantiate(dropDownObjects[ Random.Range(0, dropDownObjects.Length) ], dropDownArray[ index[randomIndex] ].dropDownPoint.transform.position,  dropDownArray[ index[randomIndex] ].dropDownPoint.transform.rotation ) as GameObject;
          if (dropDownObj) {
            dropDownObj.transform.parent = dropDownArray[ index[randomIndex] ].dropDownPoint.transform;
          }
          return 1;
        }
      }
    }

    return 0;
  }

  public GameObject GetRandomItem(){
    // Picks an item uniformly at random; an empty list gives null.
    if (dropDownItems.Length > 0) {
      return dropDownItems[ Random.Range(0, dropDownItems.Length) ];
    }
    return null;
  }

}
