/*
 * Draws a scrolling battle log by cloning hidden template label, icon and separator objects held
 * by cBattleView into the same parent, stacking them downward row by row. One running row
 * position, lablePos, is shared by the add methods: labels and separators advance it, while step
 * icons only read it. Init must run before a new log so rows restart at the top, and ShowBattleLog
 * and HideBattleLog register and remove the panel on the view stack.
 */
using UnityEngine;

public class cBattleLogView : Singleton<cBattleLogView>{	
	/// <summary>
	/// Top row of the log; each label or separator moves the next row down by 30 units, so rows sit
	/// at y -25, -55, -85 and so on.
	/// </summary>
	private static Vector3 INITIAL_LABLE_POS = new Vector3(-8f,-25f,0f);
	private Vector3 lablePos = INITIAL_LABLE_POS;
	private Vector3 nextLableDiff = new Vector3(0f,-30f,0f);
	private Vector3 iconPos = new Vector3(-29f,-25f,0f);		
	
	public void Init()
	{
		lablePos = INITIAL_LABLE_POS;
		nextLableDiff = new Vector3(0f,-30f,0f);
		iconPos = new Vector3(-29f,-25f,0f);

		Singleton<cLocale>.Instance.SetLabelString("KEY_BATTLE_LOG",Singleton<cBattleView>.Instance.rBattleLog.titleLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_BATTLE_LOG_START",Singleton<cBattleView>.Instance.rBattleLog.introLabel);		
	}
	
	public void ShowBattleLog()
	{
		// HideBattleLog is handed to the view stack as the close callback, so closing the dialog
		// through the stack runs the same pop-and-hide path.
		Singleton<cViewStack>.Instance.PushView(Singleton<cBattleView>.Instance.rBattleLog.battleLogView, HideBattleLog, ViewScreen.Dialog);
		Singleton<cBattleView>.Instance.rBattleLog.battleLogView.SetActive(true);
	}
	
	public void HideBattleLog()
	{
		// Guard keeps a second hide call from popping the view stack again when the panel is
		// already inactive.
		if(Singleton<cBattleView>.Instance.rBattleLog.battleLogView.activeSelf)
		{
			Singleton<cViewStack>.Instance.PopView(Singleton<cBattleView>.Instance.rBattleLog.battleLogView);
			Singleton<cBattleView>.Instance.rBattleLog.battleLogView.SetActive(false);
		}
	}
	
	public void AddStepIcon(bool attackerWon)
	{
		// The icon takes the row the next label will fill, at a fixed x left of the label column.
		iconPos = new Vector3(-29f,lablePos.y,lablePos.z);
		
		UISprite cSprite = (UISprite)GameObject.Instantiate(Singleton<cBattleView>.Instance.rBattleLog.cachedIcon);
		cSprite.gameObject.transform.parent = Singleton<cBattleView>.Instance.rBattleLog.cachedIcon.transform.parent;
		cSprite.gameObject.transform.localPosition = iconPos;
		cSprite.gameObject.transform.localScale = Vector3.one;
		cSprite.gameObject.SetActive(true);	
	}
	
	public void AddLogToScroll(string log)
	{
		log = GenericHelper.ColorToHex((Color32)new Color(82.0f/255.0f, 61.0f/255.0f, 0.0f)) + log;
		
		UILabel cLabel = (UILabel)GameObject.Instantiate(Singleton<cBattleView>.Instance.rBattleLog.cachedLabel);
		cLabel.gameObject.transform.parent = Singleton<cBattleView>.Instance.rBattleLog.cachedLabel.transform.parent;
		cLabel.gameObject.transform.localPosition = lablePos;
		cLabel.gameObject.transform.localScale = Vector3.one;
		cLabel.gameObject.SetActive(true);
		cLabel.text = log;
		lablePos += nextLableDiff;		
	}
		
	public void AddLineSperator()
	{
		UISprite cSprite = (UISprite)GameObject.Instantiate(Singleton<cBattleView>.Instance.rBattleLog.cachedLine);
		cSprite.gameObject.transform.parent = Singleton<cBattleView>.Instance.rBattleLog.cachedLine.transform.parent;
		cSprite.gameObject.transform.localPosition = new Vector3(200f,lablePos.y,lablePos.z);
		cSprite.gameObject.transform.localScale = Vector3.one;
		cSprite.gameObject.SetActive(true);
		
		lablePos += nextLableDiff;		
	}		
}
