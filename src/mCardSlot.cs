/*
 * mCardSlot is the object that keeps track of a single card. A card can reference to the hero and to lets the system know
 * wether it's been used or not.
 */
public class mCardSlot {
	private mHero battleHero;
	private UISprite heroSprite;
	private bool isUsed;
	
	public mCardSlot(mHero hero,bool used) {
		battleHero = hero;
		isUsed = used;
	}

	public mHero BattleHero {
		get {
			return battleHero;
		}
		set {
			battleHero = value;
		}
	}

	public bool IsUsed {
		get {
			return isUsed;
		}
		set {
			isUsed = value;
		}
	}
}
