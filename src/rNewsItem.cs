using UnityEngine;

public class rNewsItem : MonoBehaviour {
	
	/// <summary>
	/// Inspector references for one news row: headline, time, damage labels and bars, icon and
	/// revenge button.
	/// </summary>
	public UILabel headlineLbl;
	public UILabel timeLbl;
	public UILabel revengeBtnLbl;
	
	public UILabel YourDamageLbl;
	public UILabel EnemyDamageLbl;
	public UILabel coinsLostLbl;
	public UILabel hpLostLbl;
	
	public UISprite icon;
	public UISprite HealthDamageBar;
	public UISprite yourDamageBar; 
	public UISprite enemyDamageBar;
	
	public GameObject revengeButton;
	
	/// <summary>
	/// newsId and the runtime-only opponentName are what eNewsItem.AttackUser passes to cInbox.
	/// </summary>
	public string newsId;
	[HideInInspector]
	public string opponentName;

	protected rNewsItem() {
	}

}
