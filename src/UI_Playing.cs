/*
 * Drives the front-end menu as a small state machine. Each menu page is a pair of objects, shown
 * by moving them to local position zero and hidden by moving them to (0, 3000, 0), while
 * _currentScene records which page is up so the Escape key and back buttons can step one level
 * back. Every page change goes through changeTweenState, which restarts the SceneFadeIn fade and
 * blocks all button handlers for 0.53 seconds. Settings, difficulty and country choices are
 * written through GameData. Choosing an opponent or the challenge mode shows the loading panel and
 * runs a coroutine that loads the game scene asynchronously while a displayed progress value
 * climbs toward the real one.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class UI_Playing : MonoBehaviour
{
	/// <summary>
	/// Static handle assigned in Awake; a later instance overwrites it.
	/// </summary>
	public static UI_Playing instance;
	/// <summary>
	/// Which menu page is showing; Update and select_backBtnClick switch on it to pick the step
	/// back. It starts as main through resetMain.
	/// </summary>
	private currentScene _currentScene;
	/// <summary>
	/// True from changeTweenState until TweenPlayOver runs 0.53 s later; every public click handler
	/// and the Escape key do nothing while it is set.
	/// </summary>
	private bool flag_TweenIsPlaying = false;
	private GameObject main1;
	private GameObject main2;

	private GameObject set1;
	private GameObject set2;

	private GameObject help1;

	private GameObject levelChoose1;
	private GameObject levelChoose2;
	private GameObject selectCountryBackBtn;

	private GameObject selectCamObj;
	private GameObject SelectCountOffset;
	private GameObject SelectOpponentOffset;

	private GameObject set_soundOn;
	private GameObject set_soundOff;
	private GameObject set_vibrateOn;
	private GameObject set_vibrateOff;
	private GameObject set_followCameraOn;
	private GameObject set_followCameraOff;
	/// <summary>
	/// 0 while the first help label shows, 1 after the first click; resetHelp sets it back to 0
	/// each time help opens.
	/// </summary>
	private int help_flagClickCount;
	private GameObject help_label1;
	private GameObject help_label2;
	private GameObject loading1;
	private GameObject loading2;
	private GameObject black;
	/// <summary>
	/// Handle of the scene load started by loadScene or loadChallengeScene.
	/// </summary>
	private AsyncOperation async;
	/// <summary>
	/// Target progress in whole percent, 0 to 100; flag_displayjindu rises toward it by 2 per
	/// frame.
	/// </summary>
	private int flag_jindu;
	private float flag_displayjindu;
	/// <summary>
	/// Lock icons No2_Lock2 through No2_Lock10 in that order, nine entries, so locks[0] is
	/// No2_Lock2.
	/// </summary>
	private List<GameObject> locks = new List<GameObject>();
	void Awake()
	{
		Input.multiTouchEnabled = false;
		instance = this;

		// Invoke runs on scaled time, so with a time scale of 0 the 0.53 s TweenPlayOver call
		// would never arrive and the menu would stay locked.
		Time.timeScale = 1;

		main1 = transform.Find("Panel_Main/MainScene1/GameObject").gameObject;
		main2 = transform.Find("Panel_Main/MainScene2/GameObject").gameObject;

		set1 = transform.Find("Panel_Set/SettingScene1/GameObject").gameObject;
		set2 = transform.Find("Panel_Set/SettingScene2/GameObject").gameObject;

		help1 = transform.Find("Panel_Help/Help/GameObject").gameObject;

		levelChoose1 = transform.Find("Panel_LevelChoose/LevelChoose1/GameObject").gameObject;
		levelChoose2 = transform.Find("Panel_LevelChoose/LevelChoose2/GameObject").gameObject;

		black = transform.Find("Panel_Quit/QuitScene/black").gameObject;

		selectCountryBackBtn = transform.Find("Panel_SelectCountry/SeletCountry/GameObject").gameObject;
		// GameObject.Find sees only active objects, so these lookups must run before reset
		// deactivates selectCamObj.
		selectCamObj = GameObject.Find("Camera_viewUI");
		SelectCountOffset = GameObject.Find("SelectCountOffset");
		SelectOpponentOffset = GameObject.Find("SelectOpponentOffset");
		// i runs from 2 to 10, giving nine lookups; a name with no match adds null to the list.
		for (int i = 2; i < 11; i++)
		{
			string path = "No2_Lock" + i;
			locks.Add(GameObject.Find(path));
		}
		for (int j = 2; j < 11; j++)
		{
			string path = "No2_Item" + j;
		}
		

		set_soundOn = transform.Find("Panel_Set/SettingScene2/GameObject/SoundOnBtn").gameObject;
		set_soundOff = transform.Find("Panel_Set/SettingScene2/GameObject/SoundOffBtn").gameObject;
		set_vibrateOn = transform.Find("Panel_Set/SettingScene2/GameObject/VibrateOnBtn").gameObject;
		set_vibrateOff = transform.Find("Panel_Set/SettingScene2/GameObject/VibrateOffBtn").gameObject;
		set_followCameraOn = transform.Find("Panel_Set/SettingScene2/GameObject/FollowCameraOnBtn").gameObject;
		set_followCameraOff = transform.Find("Panel_Set/SettingScene2/GameObject/FollowCameraOffBtn").gameObject;
		help_label1 = transform.Find("Panel_Help/Help/GameObject/Label1").gameObject;
		help_label2 = transform.Find("Panel_Help/Help/GameObject/Label2").gameObject;
		loading1 = transform.Find("Panel/Texture").gameObject;
		loading2 = transform.Find("Panel/Bg").gameObject;


		reset();
	}

	/// <summary>
	/// Returns the menu to its start state; the selection camera stays off until a difficulty is
	/// chosen.
	/// </summary>
	void reset()
	{
		resetMain();
		resetSet();
		resetHelp();
		resetLevelChoose();
		selectCamObj.SetActive(false);

		if (SceneFadeIn.Instance)
		{
			SceneFadeIn.Instance.reset(0.04f);
		}
	}

	void Update()
	{
		// Escape steps back one page per press: main opens the quit prompt, quit closes it, and
		// each other page hides itself and shows its parent.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (!flag_TweenIsPlaying)
			{
				switch (_currentScene)
				{
					case currentScene.main:
						showQuitTween();
						_currentScene = currentScene.quit;
						break;
					case currentScene.quit:
						hideQuitTween();
						_currentScene = currentScene.main;
						break;
					case currentScene.set:
						set1.transform.localPosition = new Vector3(0, 3000, 0);
						set2.transform.localPosition = new Vector3(0, 3000, 0);
						showMainSceneTween();
						_currentScene = currentScene.main;
						break;
					case currentScene.help:
						help1.transform.localPosition = new Vector3(0, 3000, 0);
						showMainSceneTween();
						_currentScene = currentScene.main;
						break;
					case currentScene.levelChoose:
						levelChoose1.transform.localPosition = new Vector3(0, 3000, 0);
						levelChoose2.transform.localPosition = new Vector3(0, 3000, 0);
						showMainSceneTween();
						_currentScene = currentScene.main;
						break;
					// Leaving country selection also turns off its camera and hides the back
					// button, which the difficulty buttons had shown.
					case currentScene.selectCountry:
						selectCamObj.SetActive(false);
						showLevelChooseSceneTween();
						SelectCountOffset.transform.localPosition = new Vector3(0, 3000, 0);
						selectCountryBackBtn.transform.localPosition = new Vector3(0, 3000, 0);
						_currentScene = currentScene.levelChoose;
						break;
					// From opponent selection the step back is to country selection, with the back
					// button left in place.
					case currentScene.selectOpponent:
						SelectOpponentOffset.transform.localPosition = new Vector3(0, 3000, 0);
						selectCountTween();
						_currentScene = currentScene.selectCountry;
						break;
				}
			}
		}
	}

	/// <summary>
	/// Shows both main objects and starts the fade and input lock; callers hide the page they are
	/// leaving before calling it.
	/// </summary>
	void showMainSceneTween()
	{
		changeTweenState();

		main1.transform.localPosition = Vector3.zero;
		main2.transform.localPosition = Vector3.zero;
	}

	void hideMainScene()
	{

	}

	void showLevelChooseScene()
	{
		showLevelChooseSceneTween();
	}

	void hideLevelChooseScene()
	{

	}

	void showSetSceneTween()
	{
		changeTweenState();

		set1.transform.localPosition = Vector3.zero;
		set2.transform.localPosition = Vector3.zero;
	}

	void hideSetScene()
	{

	}

	void showHelpSceneTween()
	{
		changeTweenState();

		help1.transform.localPosition = Vector3.zero;
	}

	void hideHelpScene()
	{

	}

	void resetMain()
	{
		_currentScene = currentScene.main;
	}

	/// <summary>
	/// Hides main and opens the difficulty page.
	/// </summary>
	public void main_playBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			main1.transform.localPosition = new Vector3(0, 3000, 0);
			main2.transform.localPosition = new Vector3(0, 3000, 0);

			showLevelChooseScene();

			_currentScene = currentScene.levelChoose;
		}
	}

	/// <summary>
	/// Leaves _currentScene at main and goes straight to the loading panel and the challenge scene
	/// load instead of to a menu page.
	/// </summary>
	public void main_ChallengeBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			main1.transform.localPosition = new Vector3(0, 3000, 0);
			main2.transform.localPosition = new Vector3(0, 3000, 0);
			showLoading();
			StartCoroutine("loadChallengeScene");
		}
	}

	/// <summary>
	/// resetSet runs first so the on/off buttons match the stored GameData values before the page
	/// appears.
	/// </summary>
	public void main_setBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			resetSet();

			main1.transform.localPosition = new Vector3(0, 3000, 0);
			main2.transform.localPosition = new Vector3(0, 3000, 0);

			showSetSceneTween();

			_currentScene = currentScene.set;
		}
	}
	public void main_helpBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			resetHelp();

			main1.transform.localPosition = new Vector3(0, 3000, 0);
			main2.transform.localPosition = new Vector3(0, 3000, 0);

			showHelpSceneTween();

			_currentScene = currentScene.help;
		}
	}

	/// <summary>
	/// For each of the three options exactly one of its two buttons is active: the On button when
	/// the GameData flag is true, the Off button otherwise.
	/// </summary>
	void resetSet()
	{
		if (GameData.soundOn)
		{
			set_soundOff.SetActive(false);
			set_soundOn.SetActive(true);
		}
		else
		{
			set_soundOn.SetActive(false);
			set_soundOff.SetActive(true);
		}
		if (GameData.vibrateOn)
		{
			set_vibrateOff.SetActive(false);
			set_vibrateOn.SetActive(true);
		}
		else
		{
			set_vibrateOn.SetActive(false);
			set_vibrateOff.SetActive(true);
		}
		if (GameData.followCameraOn)
		{
			set_followCameraOff.SetActive(false);
			set_followCameraOn.SetActive(true);
		}
		else
		{
			set_followCameraOn.SetActive(false);
			set_followCameraOff.SetActive(true);
		}
		
	}
	public void set_backBtnClick()
	{ 
		if (!flag_TweenIsPlaying)
		{
			set1.transform.localPosition = new Vector3(0, 3000, 0);
			set2.transform.localPosition = new Vector3(0, 3000, 0);

			showMainSceneTween();

			_currentScene = currentScene.main;
		}
	}

	/// <summary>
	/// The On button is the one visible while sound is on, so clicking it switches sound off: it
	/// swaps to the Off button and saves false. The five handlers below follow the same pattern.
	/// </summary>
	public void set_soundOnBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			set_soundOn.SetActive(false);
			set_soundOff.SetActive(true);
			GameData.saveSound(false);
		}
			
	}

	public void set_soundOffBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			set_soundOff.SetActive(false);
			set_soundOn.SetActive(true);
			GameData.saveSound(true);
		}
	}

	public void set_vibrateOnBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			set_vibrateOn.SetActive(false);
			set_vibrateOff.SetActive(true);
			GameData.saveVibrate(false);
		}
	}

	public void set_vibrateOffBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			set_vibrateOff.SetActive(false);
			set_vibrateOn.SetActive(true);
			GameData.saveVibrate(true);
		}
	}

	public void set_followCameraOnBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			set_followCameraOn.SetActive(false);
			set_followCameraOff.SetActive(true);
			GameData.saveFollowCamera(false);
		}
	}

	public void set_followCameraOffBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			set_followCameraOff.SetActive(false);
			set_followCameraOn.SetActive(true);
			GameData.saveFollowCamera(true);
		}
	}

	void resetHelp()
	{
		help_flagClickCount = 0;
		help_label1.SetActive(true);
		help_label2.SetActive(false);
	}

	/// <summary>
	/// The first click swaps Label1 for Label2 and sets the count to 1; the second click leaves
	/// help for main. The count is not raised again, so it stays 1 until resetHelp.
	/// </summary>
	public void help_ClickBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			if (help_flagClickCount == 0)
			{
				help_label1.SetActive(false);
				help_label2.SetActive(true);
				help_flagClickCount += 1;
			}
			else if (help_flagClickCount == 1)
			{
				help1.transform.localPosition = new Vector3(0, 3000, 0);

				showMainSceneTween();

				_currentScene = currentScene.main;
			}
		}
	}

	void resetLevelChoose()
	{

	}

	/// <summary>
	/// Novice saves level 0, Intermediate 1 and Hard 2; the three handlers differ only in that
	/// number. resetSelectCountry switches on GameData.gameLevel, so it is called after the save.
	/// </summary>
	public void levelChoose_NoviceBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			// The selection camera and the back button shown here stay up through country and
			// opponent selection until a back step or the final choice hides them.
			selectCamObj.SetActive(true);
			selectCountryBackBtn.transform.localPosition = Vector3.zero;
			GameData.saveGameLevel(0);
			resetSelectCountry();
			levelChoose1.transform.localPosition = new Vector3(0, 3000, 0);
			levelChoose2.transform.localPosition = new Vector3(0, 3000, 0);

			selectCountTween();

			_currentScene = currentScene.selectCountry;
		}
	}

	public void levelChange_IntermediateBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			selectCamObj.SetActive(true);
			selectCountryBackBtn.transform.localPosition = Vector3.zero;
			GameData.saveGameLevel(1);
			resetSelectCountry();
			levelChoose1.transform.localPosition = new Vector3(0, 3000, 0);
			levelChoose2.transform.localPosition = new Vector3(0, 3000, 0);

			selectCountTween();

			_currentScene = currentScene.selectCountry;
		}
	}

	public void levelChange_HardBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			selectCamObj.SetActive(true);
			selectCountryBackBtn.transform.localPosition = Vector3.zero;
			GameData.saveGameLevel(2);
			resetSelectCountry();
			levelChoose1.transform.localPosition = new Vector3(0, 3000, 0);
			levelChoose2.transform.localPosition = new Vector3(0, 3000, 0);

			selectCountTween();

			_currentScene = currentScene.selectCountry;
		}
	}

	public void levelChange_backBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			levelChoose1.transform.localPosition = new Vector3(0, 3000, 0);
			levelChoose2.transform.localPosition = new Vector3(0, 3000, 0);

			showMainSceneTween();

			_currentScene = currentScene.main;
		}
	}

	/// <summary>
	/// Copies the lock flags of the current difficulty onto the lock icons by index: flag i drives
	/// locks[i], so flag 0 controls No2_Lock2. A level outside 0 to 2 changes nothing.
	/// </summary>
	void resetSelectCountry()
	{
		switch (GameData.gameLevel)
		{
			case 0:
				for (int i = 0; i < GameData.locksNovice.Length; i++)
				{
					if (GameData.locksNovice[i] == true)
					{
						Debug.Log(1);
						locks[i].SetActive(true);
					}
					else
					{
						Debug.Log(2);
						locks[i].SetActive(false);
					}
				}
				break;
			case 1:
				for (int i = 0; i < GameData.locksIntermediate.Length; i++)
				{
					if (GameData.locksIntermediate[i] == true)
					{
						locks[i].SetActive(true);
					}
					else
					{
						locks[i].SetActive(false);
					}
				}
				break;
			case 2:
				for (int i = 0; i < GameData.locksHard.Length; i++)
				{
					if (GameData.locksHard[i] == true)
					{
						locks[i].SetActive(true);
					}
					else
					{
						locks[i].SetActive(false);
					}
				}
				break;
		}
	}

	/// <summary>
	/// Saves the player's country, hides country selection and shows opponent selection.
	/// </summary>
	public void ownCountryChoose_ItemBtnClick(int ownCountry)
	{
		if (!flag_TweenIsPlaying)
		{
			GameData.saveownCountry(ownCountry);

			SelectCountOffset.transform.localPosition = new Vector3(0, 3000, 0);

			selectOpponentOffsetTween();

			_currentScene = currentScene.selectOpponent;
		}
	}

	/// <summary>
	/// Final choice: hides the selection view, saves the opponent and starts loading the game
	/// scene. No input lock is set here.
	/// </summary>
	public void oppCountryChoose_ItemBtnClick(int oppCountry)
	{


		if (!flag_TweenIsPlaying)
		{
			selectCountryBackBtn.transform.localPosition = new Vector3(0, 3000, 0);
			selectCamObj.SetActive(false);

			GameData.saveoppCountry(oppCountry);

			showLoading();
			StartCoroutine("loadScene");


		}
	}

	/// <summary>
	/// Takes the same steps as the Escape key for the two selection pages; on any other page it
	/// does nothing.
	/// </summary>
	public void select_backBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			if (_currentScene == currentScene.selectOpponent)
			{
				SelectOpponentOffset.transform.localPosition = new Vector3(0, 3000, 0);
				selectCountTween();

				_currentScene = currentScene.selectCountry;
			}
			else if (_currentScene == currentScene.selectCountry)
			{
				selectCamObj.SetActive(false);
				SelectCountOffset.transform.localPosition = new Vector3(0, 3000, 0);
				selectCountryBackBtn.transform.localPosition = new Vector3(0, 3000, 0);
				_currentScene = currentScene.levelChoose;
				showLevelChooseSceneTween();

			}

		}
	}

	public void quit_ConfirmBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			Application.Quit();
		}
	}

	public void quit_CancelBtnClick()
	{
		if (!flag_TweenIsPlaying)
		{
			hideQuitTween();
			_currentScene = currentScene.main;
		}
	}

	/// <summary>
	/// Shows both difficulty objects and starts the fade and input lock.
	/// </summary>
	void showLevelChooseSceneTween()
	{
		changeTweenState();

		levelChoose1.transform.localPosition = Vector3.zero;
		levelChoose2.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// selectCountryBackBtnTween only calls changeTweenState again, so this method and
	/// selectOpponentOffsetTween arm the lock and restart the fade twice with the same 0.53 s
	/// delay.
	/// </summary>
	void selectCountTween()
	{
		changeTweenState();
		SelectCountOffset.transform.localPosition = Vector3.zero;
		selectCountryBackBtnTween();
	}

	void selectOpponentOffsetTween()
	{
		changeTweenState();
		SelectOpponentOffset.transform.localPosition = Vector3.zero;
		selectCountryBackBtnTween();
	}

	void selectCountryBackBtnTween()
	{
		changeTweenState();
	}

	/// <summary>
	/// The quit prompt is the black object; the main page stays in place beneath it.
	/// </summary>
	void showQuitTween()
	{
		changeTweenState();
		showblack();
	}

	void hideQuitTween()
	{
		changeTweenState();
		hideblack();
	}
	void showblack()
	{

		black.SetActive(true);
	}
	void hideblack()
	{

		black.SetActive(false);
	}

	/// <summary>
	/// Each call schedules its own TweenPlayOver; the flag clears at the first one due, so
	/// overlapping calls do not extend the lock.
	/// </summary>
	void changeTweenState()
	{
		if (SceneFadeIn.Instance)
		{
			SceneFadeIn.Instance.reset(0.04f);
		}
		flag_TweenIsPlaying = true;
		Invoke("TweenPlayOver", 0.53f);
	}

	void TweenPlayOver()
	{
		flag_TweenIsPlaying = false;
	}
	/// <summary>
	/// Loads the challenge scene for the language chosen by GameData.IsEN, holding back activation
	/// until the displayed progress reaches 100. Unity stops reporting progress at 0.9 while
	/// activation is held back, so the first loop runs only up to that point, and the rest is
	/// filled in by setting the target to 100.
	/// </summary>
	IEnumerator loadChallengeScene()
	{
		if (GameData.IsEN)
		{
			async = SceneManager.LoadSceneAsync("SCENE_CHALLENGE_EN");
		}
		else
		{
			async = SceneManager.LoadSceneAsync("SCENE_CHALLENGE_CN");
		}
		//阻止当加载一完成就切换  
		async.allowSceneActivation = false;
		while (async.progress < 0.9f)
		{
			// Example: progress 0.46 gives 46; starting from 0 the display climbs 2, 4, … 46, one
			// step per frame over 23 frames, before the outer loop checks progress again.
			flag_jindu = (int)(async.progress * 100);
			while (flag_displayjindu < flag_jindu)
			{
				flag_displayjindu += 2;
				Debug.Log(flag_displayjindu);
				yield return new WaitForEndOfFrame();

			}
			yield return new WaitForEndOfFrame();
		}
		// Once loading has reached 0.9, the display is driven on to 100 before the scene may
		// switch.
		flag_jindu = 100;
		while (flag_displayjindu < flag_jindu)
		{
			flag_displayjindu += 2;
			yield return new WaitForEndOfFrame();
		}
		//假设按下了确定,允许加载完成后的切换  
		async.allowSceneActivation = true;
		// Yielding the operation resumes the coroutine once the activated scene has finished
		// loading.
		yield return async;
	}
	/// <summary>
	/// Same steps as loadChallengeScene, with the game scene names.
	/// </summary>
	IEnumerator loadScene()
	{
		if(GameData.IsEN)
		{
			async = SceneManager.LoadSceneAsync("Scene_Game_English");
		}
		else
		{
			async = SceneManager.LoadSceneAsync("Scene_Game_Chinese");
		}
		//阻止当加载一完成就切换  
		async.allowSceneActivation = false;
		while (async.progress < 0.9f)
		{
			flag_jindu = (int)(async.progress * 100);
			while (flag_displayjindu < flag_jindu)
			{
				flag_displayjindu += 2;
				Debug.Log(flag_displayjindu);
				yield return new WaitForEndOfFrame();

			}
			yield return new WaitForEndOfFrame();
		}
		flag_jindu = 100;
		while (flag_displayjindu < flag_jindu)
		{
			flag_displayjindu += 2;
			yield return new WaitForEndOfFrame();
		}
		//假设按下了确定,允许加载完成后的切换  
		async.allowSceneActivation = true;
		yield return async;

	}

	/// <summary>
	/// Centers the loading texture and background, with the texture at z -11 and the background at
	/// z -10.
	/// </summary>
	void showLoading()
	{
		loading1.transform.localPosition = new Vector3(0, 0, -11);
		loading2.transform.localPosition = new Vector3(0, 0, -10);
	}

}
