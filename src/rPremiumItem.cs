/*
 * References for one premium market slot, plus the store or gold item it currently shows, which
 * Buy reads back.
 */
using UnityEngine;

public class rPremiumItem : MonoBehaviour {
    public mStoreItem storeItem;
    public mIsoObjectExt launderingItem;
    public UILabel itemName,itemValue,itemLocalisedPrice;
    public UITexture itemImage;
    public GameObject saleTag;
    public UILabel saleDiscountPercentageValue, saleDiscountPercentageSign, saleDiscountOffLabel;
    public UILabel buyLbl;
}
