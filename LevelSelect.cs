using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelSelect : MonoBehaviour {
	[Header ("Level Buttons")]
	public List<Button> LevelButtons = new List<Button>();
	public GameObject Load_Screen;
	public bool Locked;

	private AsyncOperation async; 
	public Slider FillBar;

	// Use this for initialization
	void Start () {
		FillBar.value=0;
		LevelStatus ();
	}
	
	// Update is called once per frame
	void Update () {
		if(async!=null){
			FillBar.value=async.progress;
			if(async.progress>=0.9f)
			{
				FillBar.value=1;
			}
		}
	}

	void LevelStatus()
	{
		for (int i = 0; i < LevelButtons.Count; i++) {

			if(i >= Preferences.Instance.Level && Locked )
			{
				LevelButtons[i].interactable=false;
			}
		}
	}

	public void PlayLevel(int level)
	{
		if(Preferences.Instance.RemoveAds == 0)
		{
			ConsoliAds.Instance.HideBanner();
			ConsoliAds.Instance.ShowAd(1);
			ConsoliAds.Instance.LogScreen("LevelSelection");
		}
		GameManager.Instance.CurrentLevel = level;
		GameManager.Instance.SessionStatus = 1;

		Load_Screen.SetActive(true);

		StartCoroutine(LevelStart());
	}
	IEnumerator LevelStart(){
		async= Application.LoadLevelAsync(2);
		Load_Screen.SetActive(true);
		yield return async;
	}
	
	
	public void BackBtn()
	{
		Application.LoadLevel(0);
	}

	public void GameQuit(){
		#if UNITY_EDITOR
		UnityEditor.EditorApplication.isPlaying = false;
		#else
		Application.Quit();
		#endif
	}
}
