/*
 * Types out instruction lines one at a time, then hands control back to the level. Start or
 * TalkStart shows the panel and types TalkArr1[TalkVal]. Next advances TalkVal, and on the last
 * line Ok closes the panel and reports one finished objective to the LevelManager tagged
 * GameController.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TalkInstruction : MonoBehaviour
{
	public string[] GenTalkArr;
	public string[] TalkArr1;
	public GameObject NextBtn;
	public GameObject OkBtn;
	public Text TextTalk;
	public GameObject InstrutionObj;
	public LevelManager GameLevelScript;
	public int TalkVal;
	int TalkLevel=1;
	
	void Start()
	{
		GameLevelScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelManager>();
		TalkVal=0;
		
		Debug.Log ("inssssssssssssssttt..  "+gameObject.name);
		
		TalkCheck();
	}
	public void TalkStart()
	{
		TalkCheck();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void TalkCheck()
	{
		offControl();
		
		switch (TalkLevel) {
		case 1:
			GenTalkArr=TalkArr1;
			break;
		}
		InstrutionObj.SetActive(true);
		ShowInstruction();
		
	}
	
	void ShowInstruction()
	{
		Debug.Log (TalkVal+" ....Talkkkkkk....");
		// Indexes TalkArr1 directly, so TalkVal must stay below its length.
		StartCoroutine(  animateText(TalkArr1[TalkVal]) );
	}
	
	IEnumerator  animateText ( string strComplete  )    {
		
		int i = 0 ;
		
		TextTalk.text=string.Empty;
		// One character every 0.08 seconds, so a 25-character line takes about two seconds before
		// a button appears.
		while( i < strComplete.Length ) {
			TextTalk.text += strComplete[i++]; 
			yield return new WaitForSeconds ( 0.08f  );
		}
		

		CheckNextTalk();
	}
	
	
	void CheckNextTalk()
	{
		if(TalkVal < TalkArr1.Length-1   )
		{
			NextBtn.SetActive(true);
		}
		else
		{
			NextBtn.SetActive(false);
			OkBtn.SetActive(true);
		}
	}
	
	public void nextTalk()
	{
		NextBtn.SetActive(false);
		TalkVal++;
		ShowInstruction();
	}
	public void OkTalk()
	{
		OnControl();
		ClearObjective();
		
		InstrutionObj.SetActive(false);
	}
	
	void ClearObjective()
	{
		
		GameLevelScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelManager>();
		if(GameLevelScript!=null)
		{
			
			Debug.Log ("Helooooooo,l,;;");

			// Level 1 skips OnPControl but still counts the objective.
			if(GameManager.Instance.CurrentLevel!=1)
			{
				GameLevelScript.OnPControl();
			}
			

			GameLevelScript.Objectives--;
			GameLevelScript.OnLevelCheck();
		}
	}
	
	
	void OnControl()
	{
	}
	
	
	void offControl()
	{
	}
}
