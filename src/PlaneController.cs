/*
 * Reports table hits to the BallController. Collisions choose a side from the first contact's z,
 * where above 0.58 is the enemy side; triggers marked index_01 judge an illegal shot, and the
 * others add score.
 */
using UnityEngine;

public class PlaneController : MonoBehaviour {

	private AudioController audioCtrl;
	private BallController ballCtrl;

	public Index index;
	void Start () {
		audioCtrl=AudioController.Instance;
		ballCtrl=BallController.instance;
	}

	void OnCollisionEnter (Collision collision) {
		audioCtrl.playWhichClip (AudioName.table);
		if(collision.contacts [0].point.z > 0.58f){
			ballCtrl.enterEnemySide ();
		}else{
			ballCtrl.enterPlayerSide ();
		}
	}

	void OnTriggerEnter(Collider other){
		if (index.CompareTo(Index.index_01)==0) {
			ballCtrl.JudgeIllegal ();
		} else {
			ballCtrl.AddScore ();
		}
	}
}
