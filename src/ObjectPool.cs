/*
 * Keeps a single ball, created in Awake and parented under this object. Later GetObjectBall calls
 * reset that same ball instead of creating another, and clearBall only moves it to the origin.
 */
using UnityEngine;

public class ObjectPool : MonoBehaviour {

	public GameObject ballPrefab;

	public static ObjectPool instance;
	private BallController ballCtrl;
	private GameObject currentBall;

	void Awake(){
		instance = this;
		GetObjectBall();
	}

	public GameObject GetObjectBall(){
		if (currentBall == null) {
			currentBall = Instantiate (ballPrefab, Vector3.zero, Quaternion.identity);
			currentBall.transform.parent = transform;
			ballCtrl = currentBall.GetComponent<BallController>();
		}else {
			ballCtrl.reset ();
		}
		return currentBall;
	}
	public void clearBall(){
		currentBall.transform.position = Vector3.zero;
	}
}
