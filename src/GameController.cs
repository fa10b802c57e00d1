/*
 * Runs one table tennis match as a per-frame state machine over GameState.state. The reset state
 * zeroes scores and flags, then whetherInitBall either serves the next ball through Init_Ball or
 * moves the game into revive, gameOver or nextLevel; each of those branches does its UI work and
 * then parks the game in the empty state. Other scripts drive play by calling addPlayerScore,
 * addEnemyScore or addBestScore and then ClearPingPong, which releases the ball from the other
 * controllers and asks whetherInitBall what comes next. Start reads the other singletons' instance
 * fields, which their own Awake calls must already have set.
 */
using System;
using UnityEngine;

public class GameController : MonoBehaviour {

	public static GameController instance;
	/// <summary>
	/// Minimum player score at which a challenge match that would end offers one revive instead;
	/// checked together with reviveOnce in whetherInitBall.
	/// </summary>
	public const int REVIVE_SCORE = 5;

	private ShadowFollowBall shadowfollowCtrl;
	private PlayerMoveController playermoveCtrl;
	private PlayerPosChangeController playposchangeCtrl;
	private EnemyController enemyCtrl;
	private BallController ballCtrl;
	private CameraController camCtrl;
	private AudioController audioCtrl;
	private ObjectPool objectCtrl;

	/// <summary>
	/// Guards the gameOver and nextLevel branches so their one-time work runs in a single frame,
	/// even though Update keeps entering that state until it switches to empty.
	/// </summary>
	private bool Play_Once;
	/// <summary>
	/// Stays true until ctnGame runs, so a challenge run gets at most one revive.
	/// </summary>
	public bool reviveOnce;

	private Renderer diban_Obj;
	/// <summary>
	/// Read at indices 0 to 9 by resetFloorAndTableMat and Start, so the array needs at least ten
	/// materials.
	/// </summary>
	public Material[] color;

	private Renderer zhuomian_Obj;
	public Material[] color_zhuomian;

	private Transform player_obj;
	private Transform enemy_obj;

	private GameObject Init_point_player;
	private GameObject Init_point_enemy;

	/// <summary>
	/// Exactly one of player_order and enemy_order is set during serving; together they choose
	/// which init point the next ball starts from.
	/// </summary>
	public bool player_order;
	public bool enemy_order;
	/// <summary>
	/// Counts serves by the current server since the last change; whetherInitBall swaps the server
	/// when it reaches 2, except from 10-all on, where Init_Ball stops counting.
	/// </summary>
	private int init_count;

	public Transform pingpong;
	public Rigidbody pingpongRig;

	public int playerScore;
	public int enemyScore;

	public bool fuzhu_doubleWin_player = false;
	public bool fuzhu_doubleWin_enemy = false;

	/// <summary>
	/// Seconds spent in nextLevel, compared against the 1.0 s or 0.5 s wait before the pass panel
	/// appears.
	/// </summary>
	private float unLockOrAllOpponent_Show = 0;

	public bool IllegalShot_Player = false;
	public bool IllegalShot_Enemy = false;

	public bool Player_SpinMode_On = false;
	private bool showUnlock = true;

	/// <summary>
	/// Touch_cishu, Touch_Time, Touch_preTime and Touch_Cancel track the double tap that turns
	/// player spin on; every serve and playerSpinModeRest clear them.
	/// </summary>
	private int Touch_cishu=0;
	private float Touch_Time=0;
	private float Touch_preTime=0;
	private bool Touch_Cancel = true;

	public bool Enemy_SpinMode_On=false;

	public bool Player_SpinLabelShow = false;
	public bool Enemy_SpinLabelShow = false;

	private bool CallAdvertisement = false;

	void Awake(){
		Input.multiTouchEnabled = false;
		Time.timeScale = 1;
		Application.targetFrameRate = 200;

		// Set in Awake so other scripts can read it during their Start.
		instance = this;
		// These object names must exist in the scene; otherwise GameObject.Find returns null and
		// the chained calls throw.
		diban_Obj=GameObject.Find("Model").transform.Find("Plane").GetComponent<Renderer>();
		player_obj = GameObject.Find("Player").transform;
		enemy_obj = GameObject.Find("Enemy").transform;
		fuzhu_doubleWin_player = false;

		Init_point_player = GameObject.Find ("Init_point_Player");
		Init_point_enemy = GameObject.Find ("Init_point_Enemy");
		// Needs diban_Obj from the lookup above, so it must come after it.
		resetFloorAndTableMat ();
		// Makes the first Update run the reset branch, which serves the first ball.
		GameState.state = GameState.State.reset;
	}

	void Start () {
		shadowfollowCtrl=ShadowFollowBall.instance;
		playermoveCtrl=PlayerMoveController.instance;
		playposchangeCtrl=PlayerPosChangeController.instance;
		enemyCtrl=EnemyController.instance;
		ballCtrl=BallController.instance;
		camCtrl=CameraController.instance;
		audioCtrl=AudioController.Instance;

		objectCtrl = ObjectPool.instance;

		reviveOnce = true;

		if (WhichScene.isChallengeScene ()) {
			GameUIManager.Instance.gamePanel.GetComponent<GamePanelCtrl> ().showBest ();
			if (Screen.width < 500) {
				Advertisement.Instance.HideAdmobBar ();
			}
			// Random.Range with int bounds excludes the upper bound, so this picks one of color[0]
			// to color[9].
			diban_Obj.material=color[UnityEngine.Random.Range(0,10)];
		}

		GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showGameStart ();
	}

	void Update () {
		switch (GameState.state) {
		case GameState.State.reset:
			// Puts the player paddle and the camera at their starting pose; ctnGame uses the same
			// values.
			player_obj.localPosition = new Vector3 (0,1.550f,-0.74f);
			player_obj.rotation = Quaternion.Euler (350f, 180f, 180f);
			Camera.main.transform.localPosition = new Vector3 (0f,2.65f,-2.55f);
			player_order = true;
			enemy_order = false;
			init_count = 0;
		
			playerScore = 0;
			enemyScore = 0;
			GameUIManager.Instance.gamePanel.GetComponent<GamePanelCtrl> ().changePlayerScore (playerScore);
			GameUIManager.Instance.gamePanel.GetComponent<GamePanelCtrl> ().changeEnemyScore (enemyScore);

			fuzhu_doubleWin_enemy = false;
			unLockOrAllOpponent_Show = 0;

			showUnlock = true;
			IllegalShot_Enemy = false;
			IllegalShot_Player = false;
			GameUIManager.Instance.isIncreaseEnemy = false;
			GameUIManager.Instance.isIncreasePlayer = false;
			Player_SpinMode_On = false;
			Player_SpinLabelShow = false;
			Enemy_SpinMode_On = false;
			Enemy_SpinLabelShow = false;
			Touch_cishu = 0;
			Touch_Cancel = true;
			Touch_Time = 0;
			Touch_preTime = 0;
			BallController.Move_dir_back = false;
			BallController.Move_dir_forward = false;
			CallAdvertisement = true;
		
			Play_Once = true;
			// At 0-0 whetherInitBall always serves: player_order is set and init_count is 0, so
			// the player serves and init_count becomes 1.
			whetherInitBall ();
			GameState.state = GameState.State.inGame;
			break;
		case GameState.State.inGame:
			if (Input.GetKeyUp(KeyCode.Escape)) {
			}

			// Counts taps only while spin is off and the UI reports spin available. A tap counts
			// only on a Began phase after the previous touch Ended, so a held finger never counts
			// twice. Example: a first tap at Touch_Time 1.00 sets Touch_preTime to 1.00; a second
			// at 1.20 gives 0.20 ≤ 0.25 and turns spin on, while one at 1.40 gives 0.40 and
			// becomes the new first tap.
			if (this.Player_SpinMode_On==false && GameUIManager.Instance.isPlayerSpin==true) {
				Touch_Time+=Time.deltaTime;
				if (Input.touchCount != 0 ) {
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						if (Touch_Cancel == true) {

							Touch_cishu += 1;
							if (Touch_cishu == 1) {
								Touch_preTime = Touch_Time;
							}
							if (Touch_Time - Touch_preTime <= 0.25f) {
								if (Touch_cishu == 2) {
									// In the challenge scene the double tap still spends 0.1 spin
									// and shows the spin UI, but spin mode stays off.
									if (WhichScene.isChallengeScene ()) {
										Player_SpinMode_On = false;
										Player_SpinLabelShow = false;
									} else {
										Player_SpinMode_On = true;
										Player_SpinLabelShow = true;
									}
									GameUIManager.Instance.gamePanel.GetComponent<GamePanelCtrl> ().minusPlayerSpin (0.1f);
									GameUIManager.Instance.gamePanel.GetComponent<GamePanelCtrl> ().showPlayerSpin ();
								}
							} else {
								Touch_cishu = 1;
								Touch_preTime = Touch_Time;
							}
							Touch_Cancel = false;
						}
					} else {
						if (Input.GetTouch (0).phase == TouchPhase.Ended) {
							Touch_Cancel = true;
						}
					}
				} 
			}
			break;
		case GameState.State.revive:
			// Shows the revive panel, shifts the paddles and ball with hidePaddle and parks in
			// empty; only ctnGame resumes play from here.
			GameUIManager.Instance.showRevivePanel ();
			hidePaddle ();
			GameState.state = GameState.State.empty;
			break;
		case GameState.State.gameOver:
			if (Play_Once) {
				// Moving both paddles 3000 units up takes them away from the table while the over
				// panel is shown.
				player_obj.localPosition += new Vector3(0,3000,0);
				enemy_obj.localPosition += new Vector3(0,3000,0);
				GameUIManager.Instance.showOverPanel();
				fuzhu_doubleWin_enemy = false;
				fuzhu_doubleWin_player = false;
				GC.Collect ();
				GameState.state=GameState.State.empty;
				Play_Once = false;
			}
			break;
		case GameState.State.nextLevel:
			// Runs once. For game levels 0, 1 and 2 it checks that level's lock array at
			// oppCountry - 1. If the entry is set, it unlocks oppCountry and shows the
			// next-opponent message, or the all-opponents message when oppCountry is 9; if not, it
			// clears showUnlock to shorten the wait. An event is logged with oppCountry + 1.
			if (Play_Once) {
				audioCtrl.playWhichClip(AudioName.applauseBig);
				if (GameData.gameLevel == 0) {
					if (GameData.oppCountry <= 8) {
						if (GameData.locksNovice [GameData.oppCountry - 1] == true) {
							GameData.unlockLockNovice (GameData.oppCountry);
							GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showUnLockNext ();
						} else {
							showUnlock = false;
						}
						Advertisement.Instance.FlurryLogEvent (GameData.oppCountry + 1);
					} else if (GameData.oppCountry == 9) {
						if (GameData.locksNovice [GameData.oppCountry - 1] == true) {
							GameData.unlockLockNovice (GameData.oppCountry);
							GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showUnLockAll ();
						} else {
							showUnlock = false;
						} 
						Advertisement.Instance.FlurryLogEvent (GameData.oppCountry + 1);
					} 
				} else if (GameData.gameLevel == 1) {
					if (GameData.oppCountry <= 8) {
						if (GameData.locksIntermediate [GameData.oppCountry - 1] == true) {
							GameData.unlockLockIntermediate (GameData.oppCountry);
							GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showUnLockNext ();
						} else {
							showUnlock = false;
						}
						Advertisement.Instance.FlurryLogEvent (GameData.oppCountry + 1);
					} else if (GameData.oppCountry == 9) {
						if (GameData.locksIntermediate [GameData.oppCountry - 1] == true) {
							GameData.unlockLockIntermediate (GameData.oppCountry);
							GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showUnLockAll ();
						} else {
							showUnlock = false;
						} 
						Advertisement.Instance.FlurryLogEvent (GameData.oppCountry + 1);
					} 
				} else if (GameData.gameLevel == 2) {
					if (GameData.oppCountry <= 8) {
						if (GameData.locksHard [GameData.oppCountry - 1] == true) {
							GameData.unlockLockHard (GameData.oppCountry);
							GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showUnLockNext ();
						} else {
							showUnlock = false;
						}
						Advertisement.Instance.FlurryLogEvent (GameData.oppCountry + 1);
					} else if (GameData.oppCountry == 9) {
						if (GameData.locksHard [GameData.oppCountry - 1] == true) {
							GameData.unlockLockHard (GameData.oppCountry);
							GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showUnLockAll ();
						} else {
							showUnlock = false;
						} 
						Advertisement.Instance.FlurryLogEvent (GameData.oppCountry + 1);
					} 
				} 
				fuzhu_doubleWin_enemy = false;
				fuzhu_doubleWin_player = false;
				Play_Once = false;
			}
			// Opponent 10 gets the pass panel at once. Any other opponent waits 1.0 s after an
			// unlock message or 0.5 s without one, timed by unLockOrAllOpponent_Show.
			if (GameData.oppCountry == 10) {
				GameUIManager.Instance.showPassPanel();
				player_obj.localPosition += new Vector3 (0, 3000, 0);
				enemy_obj.localPosition += new Vector3 (0, 3000, 0);
				GC.Collect();
				GameState.state = GameState.State.empty;
			} else {
				if (showUnlock == true) {
					unLockOrAllOpponent_Show += Time.deltaTime;
					if (unLockOrAllOpponent_Show >= 1.0f) {
						player_obj.localPosition += new Vector3 (0, 3000, 0);
						enemy_obj.localPosition += new Vector3 (0, 3000, 0);
						GameUIManager.Instance.showPassPanel ();
						GC.Collect ();
						GameState.state = GameState.State.empty;
					}
				} else {
					unLockOrAllOpponent_Show += Time.deltaTime;
					if (unLockOrAllOpponent_Show >= 0.5f) {
						player_obj.localPosition += new Vector3 (0, 3000, 0);
						enemy_obj.localPosition += new Vector3 (0, 3000, 0);
						GameUIManager.Instance.showPassPanel ();
						GC.Collect ();
						GameState.state = GameState.State.empty;
					}
				}
			}
			break;
		case GameState.State.pause:
			if (Input.GetKeyUp(KeyCode.Escape)) {
			}
			break;
		case GameState.State.empty:
			//not change state,do nothing in every frame.
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Challenge scoring: raises playerScore, shows it as the current score and saves it as the
	/// best when it is higher.
	/// </summary>
	public void addBestScore(){
		playerScore += 1;
		GameUIManager.Instance.gamePanel.GetComponent<GamePanelCtrl>().showCurrentScore(playerScore);
		saveBest ();
	}
	public void addPlayerScore(){
		Debug.Log ("add player score");
		playerScore += 1;
		GameUIManager.Instance.gamePanel.GetComponent<GamePanelCtrl>().changePlayerScore(playerScore);
	}
	public void addEnemyScore(){
		enemyScore += 1;
		GameUIManager.Instance.gamePanel.GetComponent<GamePanelCtrl>().changeEnemyScore(enemyScore);
	}
	/// <summary>
	/// Applies 11-point rules with a two-point lead from 10-all: 11-9 wins outright, 12-10 wins
	/// from deuce, and 11-10 wins nothing. A player win leads to nextLevel; in the challenge scene
	/// it leads to revive when playerScore is at least REVIVE_SCORE and the revive is unused, and
	/// to gameOver otherwise. An enemy win always leads to gameOver. With no winner, the method
	/// picks the server and calls Init_Ball.
	/// </summary>
	public void whetherInitBall()
	{
		if ((playerScore >= 11 && enemyScore < 10) || (playerScore >= 10 && enemyScore >= 10 && playerScore - enemyScore == 2)) {
			if (WhichScene.isChallengeScene ()) {
				if (playerScore >= REVIVE_SCORE && reviveOnce == true) {
					GameState.state = GameState.State.revive;
				} else {
					GameState.state = GameState.State.gameOver;
				}
			} else {
				GameState.state = GameState.State.nextLevel;
			}

		}else if((enemyScore >= 11 && playerScore < 10) || (enemyScore >= 10 && playerScore >= 10 && enemyScore-playerScore == 2)){
			GameState.state = GameState.State.gameOver;
		}else{
			// From 10-all the server alternates every point. An init_count of 2 swaps the server;
			// 1 lets the current server serve once more; 0, the value once deuce is under way
			// because Init_Ball no longer counts, swaps on every call. Example: a game played from
			// 0-0 without a revive reaches 10-10 with init_count 2, so the server swaps and
			// init_count drops to 0.
			if (playerScore >= 10 && enemyScore >= 10) {
				if (init_count == 2) {
					if (player_order == true) {
						GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showChangeService ();
						player_order = false;
						enemy_order = true;		
						Init_Ball (Init_point_enemy);
						init_count = 0;
					} else if (enemy_order == true) {
						GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showChangeService ();
						enemy_order = false;
						player_order = true;
						Init_Ball (Init_point_player);
						init_count = 0;
					}
				} else if (init_count == 1) {
					if (player_order == true) {
						Init_Ball (Init_point_player);
						init_count = 0;
					} else if (enemy_order == true) {
						Init_Ball (Init_point_enemy);
						init_count = 0;
					}
				} else if (init_count == 0) {
					if (player_order == true) {
						GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showChangeService ();
						player_order = false;
						enemy_order = true;		
						Init_Ball (Init_point_enemy);
					} else if (enemy_order == true) {
						GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showChangeService ();
						enemy_order = false;
						player_order = true;
						Init_Ball (Init_point_player);
					}
				}
			} else {
				// Before 10-all each Init_Ball adds one to init_count, so the server changes after
				// every two serves: the player serves the first two points and the enemy the next
				// two.
				if (init_count == 2) {
					if (player_order == true) {
						GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showChangeService ();
						player_order = false;
						enemy_order = true;
						init_count = 0;

					} else if (enemy_order == true) {
						GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showChangeService ();
						enemy_order = false;
						player_order = true;
						init_count = 0;
					}
				}
				if (player_order == true) {
					Init_Ball (Init_point_player);
				} else if (enemy_order == true) {
					Init_Ball (Init_point_enemy);
				}
			}
		}
	}
	/// <summary>
	/// Turns player spin off and clears the double-tap tracking so the next double tap starts
	/// fresh; Player_SpinLabelShow keeps its value.
	/// </summary>
	public void playerSpinModeRest(){
		Touch_cishu = 0;
		Touch_Cancel = true;
		Player_SpinMode_On=false;
		Touch_Time=0;
		Touch_preTime=0;
	}
	/// <summary>
	/// In the challenge scene this returns true once playerScore exceeds 50 and leaves the spin
	/// flags unchanged. Elsewhere, when enemy spin is available, an integer roll from 1 to 99 turns
	/// spin on if it is at most 15 + 5 × gameLevel (15 of 99 rolls at level 0, 25 of 99 at level 2)
	/// and spends 0.1 spin in the UI.
	/// </summary>
	public bool changeEnemySpinState(){
		bool res = false;
		if (WhichScene.isChallengeScene ()) {
			if (playerScore > 50) {
				res = true;
			} else {
				res = false;
			}

		} else {
			
			if (GameUIManager.Instance.isEnemySpin) {
				int roll = UnityEngine.Random.Range (1, 100);
				if (roll >= 1 && roll <= (15 + GameData.gameLevel * 5)) {
					Enemy_SpinMode_On = true;
					Enemy_SpinLabelShow = true;
					GameUIManager.Instance.gamePanel.GetComponent<GamePanelCtrl> ().minusEnemySpin (0.1f);
					GameUIManager.Instance.gamePanel.GetComponent<GamePanelCtrl> ().showEnemySpin ();
					res = true;
				} else {
					res = false;
				}
			}
		}
		return res;
	}
	void showGamePoint(){
		GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showGamePoint ();
	}
	/// <summary>
	/// Reuses the pooled ball: GetObjectBall resets it, and pingpong and pingpongRig are cached on
	/// first use. The ball is placed at the init point with zero rotation, SetPingPong hands it to
	/// the controllers, the enemy paddle is recentred, and double-tap and illegal-shot state is
	/// cleared.
	/// </summary>
	void Init_Ball(GameObject init_point){
		if (pingpong == null) {
			pingpong = objectCtrl.GetObjectBall ().transform;
		} else {
			objectCtrl.GetObjectBall ();
		}
		if (pingpongRig == null) {
			pingpongRig = pingpong.GetComponent<Rigidbody>();
		}
		pingpong.position = init_point.transform.position;
		pingpong.eulerAngles = Vector3.zero;
		SetPingPong ();
		enemy_obj.localPosition = new Vector3(0,1.550f,2f);
		Touch_Cancel = true;
		Touch_cishu = 0;
		Touch_Time = 0;
		Touch_preTime = 0;
		IllegalShot_Player=false;
		IllegalShot_Enemy=false;
		// From 10-all on, init_count is left unchanged so the deuce rules in whetherInitBall
		// control serving.
		if (playerScore >= 10 && enemyScore >= 10) {

		} else {
			init_count++;
		}
		if (WhichScene.isChallengeScene ()) {
		} else {
			// Game point outside the challenge scene: one side has 10 or more while the other has
			// fewer than 10, or both have at least 10 and one leads by one point, e.g. 10-7 or
			// 12-11. Invoke calls showGamePoint by name 0.2 s later, so that method must keep its
			// name.
			if ((playerScore >= 10 && enemyScore < 10) || (enemyScore >= 10 && playerScore < 10) || ((playerScore >= 10 && enemyScore >= 10) && Mathf.Abs(playerScore - enemyScore) == 1)) {
				print ("......");
				Invoke ("showGamePoint", 0.2f);
			}
		}
	}
	/// <summary>
	/// showPaddle adds and hidePaddle subtracts the same 3000-unit offset on both paddles and the
	/// ball, so one call undoes the other; the revive state and ctnGame use them as that pair.
	/// pingpong must already be set.
	/// </summary>
	public void showPaddle(){
		player_obj.localPosition+=new Vector3(0,3000,0);
		enemy_obj.localPosition+=new Vector3(0,3000,0);
		pingpong.localPosition+=new Vector3(0,3000,0);
	}
	public void hidePaddle(){
		player_obj.localPosition-=new Vector3(0,3000,0);
		enemy_obj.localPosition-=new Vector3(0,3000,0);
		pingpong.localPosition-=new Vector3(0,3000,0);
	}
	void OnApplicationFocus(bool focus) { 

	}

	/// <summary>
	/// Uses color[oppCountry - 1] for opponents 1 to 9 and color[9] for any other value, then
	/// combines meshes; the challenge scene afterwards replaces the material with a random one.
	/// </summary>
	void resetFloorAndTableMat(){
		if (GameData.oppCountry == 1) {
			diban_Obj.material=color[0];
		} else if (GameData.oppCountry == 2) {
			diban_Obj.material=color[1];
		} else if (GameData.oppCountry == 3) {
			diban_Obj.material=color[2];
		} else if (GameData.oppCountry == 4) {
			diban_Obj.material=color[3];
		} else if (GameData.oppCountry == 5) {
			diban_Obj.material=color[4];
		} else if (GameData.oppCountry == 6) {
			diban_Obj.material=color[5];
		} else if (GameData.oppCountry == 7) {
			diban_Obj.material=color[6];
		} else if (GameData.oppCountry == 8) {
			diban_Obj.material=color[7];
		} else if (GameData.oppCountry == 9) {
			diban_Obj.material=color[8];
		} else {
			diban_Obj.material=color[9];
		}
		if (CombineMeshRender.instance) {
			CombineMeshRender.instance.CombineMesh();
		}
		if (WhichScene.isChallengeScene ()) {
			diban_Obj.material=color[UnityEngine.Random.Range (0, 10)];
		}
	}
	/// <summary>
	/// Call this after the point's score has been added: the controllers drop the ball, the pooled
	/// ball goes back to the origin, and whetherInitBall then serves again or ends the game on the
	/// new score.
	/// </summary>
	public void ClearPingPong(){
		enemyCtrl.ClearPingPong ();
		playermoveCtrl.ClearPingPong ();
		camCtrl.ClearPingPong ();
		shadowfollowCtrl.ClearPingPong ();
		objectCtrl.clearBall ();
		whetherInitBall ();
	}
	public void SetPingPong(){
		enemyCtrl.SetPingPong ();
		playermoveCtrl.SetPingPong ();
		camCtrl.SetPingPong ();
		shadowfollowCtrl.SetPingPong ();
	}

	/// <summary>
	/// Resumes a challenge run after a revive. It restores the paddles, repeats the reset state's
	/// pose and flag resets but keeps both scores, serves from the player's point and uses up the
	/// revive.
	/// </summary>
	public void ctnGame(){
		GameUIManager.Instance.revivePanel.gameObject.SetActive (false);
		ShowPanel.CurrentPanel = ShowPanel.Panel.GamePanel;
		showPaddle ();
		GameUIManager.Instance.msgPanel.GetComponent<MsgPanelCtrl> ().showGameContinue ();
		player_obj.localPosition = new Vector3 (0,1.550f,-0.74f);
		player_obj.rotation = Quaternion.Euler (350f, 180f, 180f);
		Camera.main.transform.localPosition = new Vector3 (0f,2.65f,-2.55f);
		player_order = true;
		enemy_order = false;
		init_count = 0;

		fuzhu_doubleWin_enemy = false;
		unLockOrAllOpponent_Show = 0;

		showUnlock = true;
		IllegalShot_Enemy = false;
		IllegalShot_Player = false;
		GameUIManager.Instance.isIncreaseEnemy = false;
		GameUIManager.Instance.isIncreasePlayer = false;
		Player_SpinMode_On = false;
		Player_SpinLabelShow = false;
		Enemy_SpinMode_On = false;
		Enemy_SpinLabelShow = false;
		Touch_cishu = 0;
		Touch_Cancel = true;
		Touch_Time = 0;
		Touch_preTime = 0;
		BallController.Move_dir_back = false;
		BallController.Move_dir_forward = false;
		CallAdvertisement = true;

		Play_Once = true;
		Init_Ball (Init_point_player);
		GameState.state = GameState.State.inGame;
		reviveOnce = false;
	}
	/// <summary>
	/// Keeps the higher of playerScore and the saved BEST value, which defaults to 0. Example: with
	/// 12 saved, a score of 9 keeps 12, while a score of 15 writes 15.
	/// </summary>
	public void saveBest()
	{
		int bestInPlayerPrefs = PlayerPrefs.GetInt("BEST",0);  
		int showBest = playerScore > bestInPlayerPrefs ? playerScore : bestInPlayerPrefs;
		PlayerPrefs.SetInt("BEST",showBest);
		GameUIManager.Instance.gamePanel.GetComponent<GamePanelCtrl>().showBest ();
	}
}
