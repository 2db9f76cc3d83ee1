/*
 * Widget references set in the inspector on the dialog prefab and read by cLevelUpView through
 * GetComponent. The blocker, drag area, divider and count objects are switched on or off by
 * cLevelUpView according to state and the number of unlocked items.
 */
using UnityEngine;

public class rLevelUp : MonoBehaviour
{
    public UITexture title;
    public UILabel lblCongrats;
    public UILabel lblCongrats2;
    public UILabel lblLevelCount;
    public UILabel lblGems;
    public UILabel lblGemCount;
    public UILabel lblEnergy;
    public UILabel lblStamina;
    public UILabel lblSpend;
    public UILabel lblGained;
    public UILabel lblAdvice;
    public UILabel lblUnlocked;
    public UIScrollView unlockedItemsScroll;
    public UISprite imgBackground;
    public UISprite paperBackground;
    public GameObject dividerLine;
    public GameObject unlockedCount;
    public GameObject dragScrollArea;
    public GameObject blocker;
    public Transform bgGlowTransform;
}
