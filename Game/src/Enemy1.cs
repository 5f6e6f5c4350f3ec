/*
 * Moves this object straight toward the object named "CharHeavyLv2" at a random speed chosen once
 * in Start. It refreshes the target position only every two seconds, so the chase lags behind a
 * moving target.
 */
using UnityEngine;

public class Enemy1 : MonoBehaviour {
	
	public float MinSpeed;
	public float MaxSpeed;
	private float curSpeed;
	private float lastUpdateTime;
	private Vector3 targetPos;
	
	// Use this for initialization
	void Start () {
		lastUpdateTime = 0;
		SetPositionAndSpeed();
		targetPos = GetPlayerPos();
	}
	
	// Update is called once per frame
	void Update () {
		float deltaSpeed = curSpeed * Time.deltaTime;
		// lastUpdateTime starts at 0, so the first refresh happens once Time.time passes 2. Until
		// then targetPos is the player's position taken in Start.
		if (Time.time > lastUpdateTime + 2) {
			targetPos = GetPlayerPos();
			lastUpdateTime = Time.time;
		}
		transform.Translate((targetPos - transform.position).normalized * deltaSpeed);
	}

	public void SetPositionAndSpeed () {
		transform.position = new Vector3(5.5f, 1.5f, -28.94f);
		curSpeed = Random.Range(MinSpeed, MaxSpeed);
		Debug.Log("curSpeed:" + curSpeed);
	}

	private Vector3 GetPlayerPos () {
		GameObject player1 = GameObject.Find("CharHeavyLv2");
		return player1.transform.position;
	}
}
