/*
 * Builds and maintains the gift screen. Open instantiates the Gifts prefab, pushes it on the view
 * stack under the HUD camera and keeps its rGifts component in giftRef. The card, removal, counter
 * and dialog methods all reach the screen through giftRef. CreateGiftCard fills one card per
 * mGiftSupply from a prefab cached in giftCell and lays it into the grid, and
 * RemoveGiftFromDisplay and RemoveAllSupplies take cards back out. ShowOpenGiftDialog opens a
 * second view for an opened gift, sets its labels by gift type and applies the server's reward
 * response to heroes, inventory and currency. Close destroys the screen and drops giftRef and the
 * cached prefab, so Open must run again before the other methods are used.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class cGiftsView : Singleton<cGiftsView> {

		/// <summary>
		/// Widget references of the open gift screen; assigned by Open and set to null by Close.
		/// </summary>
		private rGifts giftRef;
		/// <summary>
		/// Gift card prefab, loaded on first use by CachedGiftObject and cleared by Close.
		/// </summary>
		private UnityEngine.Object giftCell;

		/// <summary>
		/// True from Open until Close.
		/// </summary>
		public bool isOpen;
		/// <summary>
		/// Last dialog created by ShowOpenGiftDialog; the same object is also stored in
		/// giftRef.giftOpenedView.
		/// </summary>
		public GameObject giftOpenedView;
		public GameObject giftView;

		protected cGiftsView () {}
	
		public rGifts GiftRef
		{
			get { return giftRef; }
		}

		public void Open()
		{
			isOpen = true;

			giftView = Instantiate (Resources.Load ("Gifts")) as GameObject;
			// The view stack gets cGifts.CloseGiftShop as the close callback and shows the screen
			// full screen with blur.
			Singleton<cViewStack>.Instance.PushView(giftView, Singleton<cGifts>.Instance.CloseGiftShop, ViewScreen.FullScreenBlurr);
			
			// Parenting to the HUD camera and then resetting local position and scale puts the
			// prefab at the camera origin at unit size, whatever transform it was saved with.
			giftView.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
			giftView.transform.localPosition = Vector3.zero;
			giftView.transform.localScale = Vector3.one;

			// giftRef must be assigned before LocalizeLabels runs, because LocalizeLabels reads
			// giftRef.bannerLbl.
			giftRef = giftView.GetComponent<rGifts> ();

			LocalizeLabels ();
			Singleton<cGifts>.Instance.UpdateGiftView ();
						
		}

		public void LocalizeLabels()
		{		
				Singleton<cLocale>.Instance.SetLabelString("KEY_GIFTS_TITLE", giftRef.bannerLbl);
		}

		public void Close()
		{
			isOpen = false;
			// Clearing the cache makes the next CreateGiftCard load the card prefab again through
			// Resources.Load.
			giftCell = null;
			NGUITools.Destroy(giftRef.gameObject);
			giftRef = null;
			Singleton<cHUD>.Instance.EnableHud();
		}

		/// <summary>
		/// Shows how many gifts and supplies the player can still open. Each count is a base limit
		/// plus a VIP bonus minus what has already been opened, floored at zero.
		/// </summary>
		public void UpdateGiftSupplyOpened()
		{
				int vipTierOpenedCount = 0;
				int vipTierAllowed = 0;
				
				// Players with VipTier 0 or below get no VIP bonus. Otherwise both bonuses come
				// from the VIP settings entry keyed by the tier number as a string.
				if (Singleton<cData>.Instance.PlayerData.VipTier > 0) {
						Dictionary<string,object> vipDict = GenericHelper.GetDictionary (Singleton<cData>.Instance.PlayerData.VipTier.ToString (), Singleton<cData>.Instance.GameData.VipSettingsDictionary);
						vipTierOpenedCount = GenericHelper.GetInt ("i3253", vipDict);
						vipTierAllowed = GenericHelper.GetInt ("i3254", vipDict);
				}
				
				Dictionary<string,string> dict = new Dictionary<string, string>();

				// The base supply limit depends on alliance rank and honour points. Example: base
				// 5, VIP bonus 2 and 4 already opened gives 3; with 8 opened, the result -1 is
				// clamped to 0.
				int serverAllowedSupplyCount = Singleton<cData>.Instance.GameData.AllianceSettings.getOpenSupplyCount(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank,Singleton<cData>.Instance.PlayerData.HonourPts);
				int allowedSupplyCount = serverAllowedSupplyCount + vipTierAllowed - Singleton<cData>.Instance.PlayerData.SuppliesOpenedCount;
				if (allowedSupplyCount <= 0) {
						allowedSupplyCount = 0;
				}
				
				// The gift limit is worked out the same way, from MaxGiftOpenAllowed, the VIP
				// bonus and OpenGiftCount.
				int allowedGiftCount = Singleton<cData>.Instance.GameData.MaxGiftOpenAllowed + vipTierOpenedCount - Singleton<cData>.Instance.PlayerData.OpenGiftCount;
				if (allowedGiftCount <= 0) {
						allowedGiftCount = 0;
				}
				
				dict.Add ("FMT_GIFTS",allowedGiftCount.ToString());
				dict.Add ("FMT_SUPPLIES",allowedSupplyCount.ToString());
				giftRef.remainingOpensAllowedLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_GIFTS_SUPPLIES_REMAINING",dict);
		}
    /// <summary>
    /// Instantiates one card for a gift, picks its art and label texts from the numeric Type and
    /// adds it under the list grid. giftRef must have been set by Open.
    /// </summary>
    public void CreateGiftCard(mGiftSupply gift)
    {
        GameObject newGiftCard = Instantiate(CachedGiftObject()) as GameObject;
        rGiftItem giftRef_card = newGiftCard.gameObject.GetComponent<rGiftItem>();
        giftRef_card.giftData = gift;
        string sender = gift.SenderName;
        // Expiry and Type arrive as strings and are converted to ints here.
        int expiryVal = GenericHelper.IntValue(gift.Expiry);
        var giftSupplyText = string.Empty;
        var expiryTimeText = string.Empty;
        var type = GenericHelper.IntValue(gift.Type);

        if (type == 1)  //COLLECTION_TASK_SUPPLY
        {
            var supplyTexture = "supply_image1";
            giftSupplyText = Singleton<cLocale>.Instance.GetString("KEY_SUPPLY_FROM");
            expiryTimeText = GetTimeString(expiryVal);
            // For supply cards, Quality 1, 2 or 3 picks the matching image, and any other quality
            // keeps supply_image1.
            var quality = GenericHelper.IntValue(gift.Quality);

            if (quality == 1)
            {
                supplyTexture = "supply_image1";
            }
            else if (quality == 2)
            {
                supplyTexture = "supply_image2";
            }
            else if (quality == 3)
            {
                supplyTexture = "supply_image3";
            }

            // Each branch activates only its own image widget. The card's other image widgets stay
            // as the prefab left them.
            NGUITools.SetActive(giftRef_card.supplyImage.gameObject, true);
            giftRef_card.supplyImage.spriteName = supplyTexture;

        }
        else if (type == 4) //VIP_GIFT
        {
            // VIP cards show the tier text in the expiry label and a localized sender in place of
            // SenderName. Their box sprite is named from the badge color, which always replaces
            // the Bronze name assigned first.
            var spriteName = "gift_boxes_Bronze";
            var tier = new Dictionary<string, string>();
            tier.Add("FMT_NUMBER", gift.VipTier.ToString());
            expiryTimeText = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_TIER_NUMBER", tier);
            spriteName = ("gift_boxes_" + gift.VipBadgeColor);
            sender = Singleton<cLocale>.Instance.GetString("KEY_VIP_GIFT");

            NGUITools.SetActive(giftRef_card.vipGiftImage.gameObject, true);
            giftRef_card.vipGiftImage.spriteName = spriteName;
        }
        else if (type == 5) //WELCOME_BACK_GIFT
        {
            // Welcome-back cards show no supply text and no expiry, and pick one of three gift
            // images at random.
            var giftTexture = "gift_image1";
            giftSupplyText = string.Empty;
            sender = Singleton<cLocale>.Instance.GetString("KEY_WELCOME_BACK_GIFT");
            expiryTimeText = string.Empty;
            // Random.Range with int arguments excludes the upper bound, so the result is 0, 1 or
            // 2.
            var random = UnityEngine.Random.Range(0, 3);

            if (random == 0)
            {
                giftTexture = "gift_image1";
            }
            else if (random == 1)
            {
                giftTexture = "gift_image2";
            }
            else
            {
                giftTexture = "gift_image3";
            }

            NGUITools.SetActive(giftRef_card.giftImage.gameObject, true);
            giftRef_card.giftImage.spriteName = giftTexture;
        }
        else
        {
            // All other types appear as ordinary gifts with sender, expiry countdown and a random
            // image.
            var supplyTexture = "gift_image1";
            giftSupplyText = Singleton<cLocale>.Instance.GetString("KEY_GIFT_FROM");
            expiryTimeText = GetTimeString(expiryVal);
            var random = UnityEngine.Random.Range(0, 3);

            if (random == 0)
            {
                supplyTexture = "gift_image1";
            }
            else if (random == 1)
            {
                supplyTexture = "gift_image2";
            }
            else
            {
                supplyTexture = "gift_image3";
            }

            NGUITools.SetActive(giftRef_card.giftImage.gameObject, true);
            giftRef_card.giftImage.spriteName = supplyTexture;
        }

        giftRef_card.expiryTimeLbl.text = expiryTimeText;
        giftRef_card.giftFromLbl.text = sender;
        giftRef_card.giftSupplyLbl.text = giftSupplyText;

        // The card goes under the grid with unit scale and zero offset. Setting repositionNow lets
        // the UIGrid lay out all cards on its next update rather than right away.
        newGiftCard.transform.parent = giftRef.giftGrid.transform;
        newGiftCard.transform.localScale = new Vector3(1, 1, 1);
        newGiftCard.transform.localPosition = new Vector3(0, 0, 0);

        giftRef.giftGrid.repositionNow = true;
    }
		
		/// <summary>
		/// Loads the GiftSupplyItem prefab once and returns that same object until Close clears it.
		/// </summary>
		public UnityEngine.Object CachedGiftObject()
		{
				if (giftCell == null)
				{
						giftCell = Resources.Load("GiftSupplyItem");
				}

				return giftCell;				
		}

		
		/// <summary>
		/// Turns an absolute expiry time into a localized countdown by subtracting the game timer,
		/// so both values must be seconds on the same clock. A zero or negative remainder gives the
		/// expired text.
		/// </summary>
		public static string GetTimeString(int timeStamp)
		{
				var returnString = string.Empty;
				var currentTimeStamp = timeStamp - Singleton<cData>.Instance.GameData.GameTimer;
				
				if (currentTimeStamp > 0)
				{
						// Example: 9000 seconds left gives hour 2 and leftover 1800, so min is 30
						// and the hours-and-minutes text is chosen.
						var leftOverTimestamp = currentTimeStamp % 3600;
						var hour = currentTimeStamp/3600;
					
						var min = leftOverTimestamp / 60;
						var secs = leftOverTimestamp % 60;

						var dict = new Dictionary<string, string>();

						// Days appear only above 24 whole hours. 90000 seconds gives hour 25 and
						// days 1, while 86400 seconds gives hour 24 and falls through to the hours
						// branch.
						if (hour > 24)
						{
								var days = hour / 24;
								dict.Add("FMT_DAYS", days.ToString());
							
								if (days > 1)
								{
										returnString = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_EXPIRES_IN_DAYS", dict);
								}
								else if (days == 1)
								{
										returnString = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_EXPIRES_IN_DAY", dict);
								}
						}
						else if (hour > 1)
						{
								dict.Add("FMT_HOURS", hour.ToString());
								dict.Add("FMT_MINUTES", min.ToString());

								// With 0 or 1 minute the hours-only text is used, although the
								// minutes value is still supplied.
								if (min > 1)
								{
										returnString = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_EXPIRES_IN_HOURS_MINUTES", dict);
								}
								else
								{
										returnString = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_EXPIRES_IN_HOURS", dict);
								}
						}
						else if (hour == 1)
						{
								dict.Add("FMT_HOURS", hour.ToString());
								dict.Add("FMT_MINUTES", min.ToString());

								if (min > 1)
								{
										returnString = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_EXPIRES_IN_HOURS_MINUTES", dict);
								}
								else
								{
										returnString = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_EXPIRES_IN_HOURS", dict);
								}
						}
						else if (min > 1)
						{
								// Under one hour, 2 or more minutes use the plural text and
								// exactly 1 minute uses the singular one.
								dict.Add("FMT_MINUTES", min.ToString());
								returnString = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_EXPIRES_IN_MINUTES", dict);
						}
						else if (min == 1)
						{
								dict.Add("FMT_MINUTES", min.ToString());
								returnString = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_EXPIRES_IN_MINUTE", dict);
						}
						else if (secs >= 0)
						{
								// Below 60 seconds min is 0. secs is the remainder of a positive
								// value, so it is never negative; for example, 45 seconds left
								// shows 45 seconds.
								dict.Add("FMT_SECONDS", secs.ToString());
								returnString = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_EXPIRES_IN_SECONDS", dict);
						}			
				}
				else
				{
						returnString = Singleton<cLocale>.Instance.GetString("KEY_EXPIRED");
				}
			
				return returnString;
		}
		
		/// <summary>
		/// Removes the first card whose gift id equals supplyId, then re-lays the grid and resets
		/// the scroll. If no card matches, only the layout is refreshed.
		/// </summary>
		public void RemoveGiftFromDisplay(string supplyId)
		{
				List<Transform> giftItemList = giftRef.giftGrid.GetComponent<UIGrid>().GetChildList();
				foreach (var item in giftItemList)
				{
						rGiftItem itemGiftRef = item.gameObject.GetComponent<rGiftItem>();
						if (itemGiftRef == null)
						{
								continue;
						}
						string giftSupplyId = itemGiftRef.giftData.GiftSupplyId;
						if (giftSupplyId == supplyId)
						{	
								// Object.Destroy takes effect at the end of the frame. Unparenting
								// the card first keeps the Reposition call below from still laying
								// it out.
								item.transform.parent = null;
								UnityEngine.Object.Destroy(item.gameObject);
								// Only one card is removed per call, even if several cards share
								// the id.
								break;
						}
				}
				
				giftRef.giftGrid.Reposition();
				giftRef.giftScroll.ResetPosition();
		}
		
		
		/// <summary>
		/// Removes every card whose gift Type matches COLLECTION_TASK_SUPPLY and leaves all other
		/// gifts in place, then re-lays the grid and resets the scroll.
		/// </summary>
		public void RemoveAllSupplies()
		{
				List<Transform> giftItemList = giftRef.giftGrid.GetComponent<UIGrid>().GetChildList();
				
				foreach (var item in giftItemList)
				{	
						rGiftItem itemGiftRef = item.gameObject.GetComponent<rGiftItem>();
						// ToString("d") gives the enum member's numeric value as a decimal string,
						// which is compared with the numeric string stored in Type.
						if (itemGiftRef.giftData.Type == SupplyType.COLLECTION_TASK_SUPPLY.ToString("d"))
						{
								item.transform.parent = null;
								UnityEngine.Object.Destroy (item.gameObject);
						}
								
				}
				
				giftRef.giftGrid.Reposition();
				giftRef.giftScroll.ResetPosition();
		}
		
    /// <summary>
    /// Opens the dialog for a gift that has just been opened and fills it from the server response.
    /// Labels depend on the gift type; then any heroes, items and currency found in responseDict
    /// are added to player data and shown. The gift screen must be open, because the dialog is
    /// recorded in giftRef.
    /// </summary>
    public void ShowOpenGiftDialog(mGiftSupply gift, Dictionary<string, object> responseDict)
    {
        giftOpenedView = Instantiate(Resources.Load("GiftOpened")) as GameObject;
        Singleton<cViewStack>.Instance.PushView(giftOpenedView, Singleton<cGifts>.Instance.CloseGiftOpened, ViewScreen.Dialog);

        giftOpenedView.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
        giftOpenedView.transform.localPosition = Vector3.zero;
        giftOpenedView.transform.localScale = Vector3.one;
        giftRef.giftOpenedView = giftOpenedView;
        // Storing the gift on the dialog lets eGiftItem.sendBack read it from the dialog's
        // rGiftOpened.
        giftOpenedView.GetComponent<rGiftOpened>().giftData = gift;
        rGiftOpened supplyOpenRef = giftOpenedView.GetComponent<rGiftOpened>();


        var sender = gift.SenderName;
        var giftType = GenericHelper.IntValue(gift.Type);

        // Types are compared with GetHashCode of the SupplyType members. Supplies and plain gifts
        // show the sender and a send-back label, while VIP and welcome-back gifts hide the
        // send-back button and clear the sender labels.
        if (giftType == SupplyType.COLLECTION_TASK_SUPPLY.GetHashCode())
        {
            supplyOpenRef.giftSupplyLbl.text = Singleton<cLocale>.Instance.GetString("KEY_SUPPLY_FROM") + ":";
            supplyOpenRef.giftFromLbl.text = sender;
            supplyOpenRef.sendBackBtnLbl.text = Singleton<cLocale>.Instance.GetString("KEY_SEND_BACK_SUPPLY");
        }
        else if (giftType == SupplyType.VIP_GIFT.GetHashCode())
        {
            NGUITools.SetActive(supplyOpenRef.sendBackBtn, false);
            supplyOpenRef.vipTierUpRewardLbl.text = Singleton<cLocale>.Instance.GetString("KEY_VIP_TIER_UP_REWARD");
            supplyOpenRef.giftFromLbl.text = string.Empty;
            supplyOpenRef.giftSupplyLbl.text = string.Empty;
        }
        else if (giftType == SupplyType.WELCOME_BACK_GIFT.GetHashCode())
        {
            NGUITools.SetActive(supplyOpenRef.sendBackBtn, false);
            supplyOpenRef.giftFromLbl.text = string.Empty;
            supplyOpenRef.giftSupplyLbl.text = string.Empty;
        }
        else
        {
            supplyOpenRef.giftSupplyLbl.text = Singleton<cLocale>.Instance.GetString("KEY_GIFT_FROM") + ":";
            supplyOpenRef.giftFromLbl.text = sender;
            supplyOpenRef.sendBackBtnLbl.text = Singleton<cLocale>.Instance.GetString("KEY_SEND_BACK_GIFT");
        }

        // VIP rewards may hold heroes and a list of items. Any other type is treated as a single
        // item, and only when the response itself carries a catalog id.
        if (giftType == SupplyType.VIP_GIFT.GetHashCode())
        {
            var heroDict = GenericHelper.GetDictionary("i3160", responseDict);
            if (heroDict != null)
            {
                foreach (KeyValuePair<string, object> heroPair in heroDict)
                {
                    // Each hero is built against its base entry, added to the player's heroes
                    // under the response key, and shown. With several heroes, the last one's image
                    // and name remain.
                    var heroObject = heroPair.Value as Dictionary<string, object>;
                    var heroId = GenericHelper.GetString("i57", heroObject);
                    mHeroBase heroBaseInfo = GenericHelper.GetValue(Singleton<cData>.Instance.GameData.HeroBaseItems, heroId);
                    var heroData = new mHero(heroObject, heroBaseInfo, heroPair.Key);
                    Singleton<cData>.Instance.PlayerData.HeroDictionary.Add(heroPair.Key, heroData);

                    SetGiftImageFromTexture(heroData.GetImageNameAccToEvolution(), supplyOpenRef);
                    supplyOpenRef.giftNameLbl.text = heroData.GetModifiedHeroName();
                    DisableGiftCountLabel(supplyOpenRef);
                }
            }

            var itemList = GenericHelper.GetList("i62", responseDict);
            if (itemList != null)
            {
                if (itemList.Count > 0)
                {
                    // The count label first shows the number of items. SetItemData then shows or
                    // hides it again for each item, so the last item's type decides what is
                    // visible.
                    supplyOpenRef.giftCountLbl.text = itemList.Count.ToString();
                    for (int x = 0; x < itemList.Count; x++)
                    {
                        SetItemData(itemList[x] as Dictionary<string, object>, supplyOpenRef);
                    }
                }
                else
                {
                    DisableGiftCountLabel(supplyOpenRef);
                }
            }
        }
        else if (responseDict.ContainsKey("i207"))
        {
            SetItemData(responseDict, supplyOpenRef);
        }


        // Currency in the response replaces the shown reward with a gold or gems amount, with gold
        // checked first. The currency dictionary is applied to the user data whether or not either
        // key is present.
        var dollars = GenericHelper.GetDictionary("i4", responseDict);
        if (dollars != null)
        {
            int gold=0,gems=0;
            Dictionary<string, string> dict = new Dictionary<string, string>();

            if (dollars.ContainsKey("i22"))
            {
                // DisableGiftCountLabel may already have run for this dialog, and each call moves
                // the image down again.
                DisableGiftCountLabel(supplyOpenRef);
                gold = GenericHelper.GetInt("i208", responseDict);
                SetGiftImageFromTexture(Resources.Load("gift_openCoins") as Texture, supplyOpenRef);
                dict.Add("FMT_GOLD", gold.ToString());
                supplyOpenRef.giftNameLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_NUMBER_GOLD", dict);
            }
            else if(dollars.ContainsKey("i17"))
            {
                DisableGiftCountLabel(supplyOpenRef);
                gems = GenericHelper.GetInt("i333", responseDict);
                SetGiftImageFromTexture(Resources.Load("gift_openDiamonds") as Texture, supplyOpenRef);
                dict.Add("FMT_GEMS", gems.ToString());
                supplyOpenRef.giftNameLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_NUMBER_GEMS", dict);
            }

            Singleton<cData>.Instance.UpdateUserData(dollars, true);
        } 

        Sequence seq = DOTween.Sequence(); // Declare sequence
        // The glow turns once every 25 seconds at a steady rate, and the sequence is set to loop
        // repeatedly.
        seq.Insert(0, supplyOpenRef.glowTransform.DORotate(new Vector3(0, 0, -360), 25f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear)).SetLoops(1000000);// Create internal Tween
    }

    /// <summary>
    /// Turns one item entry of a response into an inventory object. The catalog id selects the live
    /// catalog definition, and the entry's instance id, owned count and timestamp are copied onto
    /// it before it is added.
    /// </summary>
    public void SetItemData(Dictionary<string, object> responseDict, rGiftOpened giftItemRef)
    {
        int catalogeId = GenericHelper.GetInt("i207", responseDict);

		var itemObject = GenericHelper.GetValue(Singleton<cData>.Instance.GameData.LiveCatalogDictionary, catalogeId.ToString()) as Dictionary<string, object>;
        mIsoObjectExt itemMakeObj = new mIsoObjectExt(itemObject, catalogeId);

        var locaName = Singleton<cLocale>.Instance.GetLocalizedDynamicString(itemMakeObj.MultiLingualItemName, itemMakeObj.ItemName);
        var instanceId = GenericHelper.GetString("i58", responseDict);
        var ownedCount = GenericHelper.GetInt("i67", responseDict);
        var timestanp = GenericHelper.GetInt("i59", responseDict);
        itemMakeObj.InstanceId = instanceId;
        itemMakeObj.OwnedCount = ownedCount;
        itemMakeObj.TimeStamp = timestanp;

        // Both branches add the item and set its image. Only items that are neither weapons nor
        // armor are flagged IsStored first.
        if(itemMakeObj.ItemType == kServer.TYPE_WEAPONS || itemMakeObj.ItemType == kServer.TYPE_ARMOR ) 
        {
            Singleton<cInventory>.Instance.AddItemToInventory(itemMakeObj);
            SetGiftImage(itemMakeObj, giftItemRef);
        }
        else
        {
            itemMakeObj.IsStored = true;
            Singleton<cInventory>.Instance.AddItemToInventory(itemMakeObj);
            SetGiftImage(itemMakeObj, giftItemRef);
        }

        // Vehicles, weapons and armor show a quantity (for example, 3 becomes "x3"); every other
        // type hides the count label.
        if(itemMakeObj.ItemType == kServer.TYPE_VEHICLE || itemMakeObj.ItemType == kServer.TYPE_WEAPONS || itemMakeObj.ItemType == kServer.TYPE_ARMOR)
        {
            giftItemRef.giftCountLbl.gameObject.SetActive(true);
            var quantity = GenericHelper.GetInt("i3478", responseDict);
            giftItemRef.giftCountLbl.text = "x" + quantity;
        }
        else
        {
            giftItemRef.giftCountLbl.gameObject.SetActive(false);
        }


        giftItemRef.giftNameLbl.text = locaName;
    }
		
		/// <summary>
		/// Shows a catalog item's UI image and multiplies the widget's transform scale by the
		/// factor GenericHelper.GetImageScale returns for a 150 by 150 target. Because the scale is
		/// multiplied, calling this again on the same dialog compounds the factor.
		/// </summary>
		private void SetGiftImage(mIsoObjectExt obj, rGiftOpened refFile)
		{
				refFile.giftImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(obj, refFile.giftImage);

				refFile.giftImage.transform.localScale *= GenericHelper.GetImageScale (150, 150,
		                                                                              refFile.giftImage.width, refFile.giftImage.height, true);

				var sprite = refFile.giftImage;
					
				// Image width and height
				int width = refFile.giftImage.width;
				int height = refFile.giftImage.height;
					
				// Image aspect ratio
				float picFormat = (float)width / (float)height;
					
				// Sprite width and height
				float spriteWidth = (float)sprite.width;
				float spriteHeight = (float)sprite.height;
					
				// Sprite aspect ratio
				float spriteFormat = spriteWidth / spriteHeight;
					
				if (picFormat > spriteFormat)
				{
						width = sprite.width;
						height = (int)(width * (1 / picFormat));
				}
				else
				{
						height = (int)sprite.height;
						width = (int)(height * picFormat);
				}
		}

		/// <summary>
		/// Puts the given texture on the dialog image and writes a fitted width and height back to
		/// it. Here sprite is the same widget as refFile.giftImage.
		/// </summary>
		private void SetGiftImageFromTexture(Texture texture, rGiftOpened refFile)
		{
			refFile.giftImage.mainTexture = texture;

			var sprite = refFile.giftImage;
			
			// Image width and height
			int width = refFile.giftImage.width;
			int height = refFile.giftImage.height;
			
			// Image aspect ratio
			float picFormat = (float)width / (float)height;
			
			// Sprite width and height
			float spriteWidth = (float)sprite.width;
			float spriteHeight = (float)sprite.height;
			
			// Sprite aspect ratio
			float spriteFormat = spriteWidth / spriteHeight;
			
			if (picFormat > spriteFormat)
			{
				width = sprite.width;
				height = (int)(width * (1 / picFormat));
			}
			else
			{
				height = (int)sprite.height;
				width = (int)(height * picFormat);
			}

			sprite.mainTexture = refFile.giftImage.mainTexture;
			sprite.width = width;
			sprite.height = height;
		}

		/// <summary>
		/// Hides the count label and moves the image 16 units down in local y. The move is
		/// relative, so repeated calls add up.
		/// </summary>
		private void DisableGiftCountLabel(rGiftOpened refFile)
		{
			NGUITools.SetActive(refFile.giftCountLbl.gameObject, false);
			Vector3 giftPos = refFile.giftImage.transform.localPosition;
			giftPos.y -= 16.0f;
			refFile.giftImage.transform.localPosition = giftPos;
		}
}

/// <summary>
/// Holds one gift or supply as received from the server. Numeric fields such as Type, Quality and
/// Expiry are kept as strings and parsed where they are used.
/// </summary>
public class mGiftSupply
{
		protected string giftSupplyId;
		protected string senderName;
		protected string timestamp;
		protected string type;
		protected string quality;
		protected string guildId;
		protected string expiry;

		private int vipTier;
		private string vipBadgeColor;

		/// <summary>
		/// An empty gift: every string field is empty and vipTier is -1.
		/// </summary>
		public mGiftSupply()
		{
				giftSupplyId = string.Empty;
				senderName = string.Empty;
				timestamp = string.Empty;
				type = string.Empty;
				quality = string.Empty;
				guildId = string.Empty;
				expiry = string.Empty;
				vipTier = -1;
				vipBadgeColor = string.Empty;
		}

		/// <summary>
		/// Reads each field from the server dictionary. The badge color comes from the game's VIP
		/// settings entry for the gift's tier, so game data must already be loaded.
		/// </summary>
		public mGiftSupply(Dictionary<string,object> dict)
		{
				giftSupplyId =	GenericHelper.GetString("i562", dict);
				senderName = GenericHelper.GetString("i548", dict);
				timestamp = GenericHelper.GetString("i59", dict);
				type = GenericHelper.GetString("i543", dict);
				quality = GenericHelper.GetString("i496", dict);
				guildId = GenericHelper.GetString("i451", dict);
				expiry = GenericHelper.GetString("i789", dict);
				vipTier = GenericHelper.GetInt("i3293", dict);
				var vipDict = GenericHelper.GetDictionary(vipTier.ToString(), Singleton<cData>.Instance.GameData.VipSettingsDictionary);
				vipBadgeColor = GenericHelper.GetString("i3259", vipDict);
		}

		public string GiftSupplyId
		{
				set{ giftSupplyId = value;}
				get{return giftSupplyId;}
		}

		public string SenderName
		{
				set{ senderName = value;}
				get{return senderName;}
		}

		public string Timestamp
		{
				set{ timestamp = value;}
				get{return timestamp;}
		}

		public string Type
		{
				set{ type = value;}
				get{return type;}
		}

		public string Quality
		{
				set{ quality = value;}
				get{return quality;}
		}

		public string GuildId
		{
				set{ guildId = value;}
				get{return guildId;}
		}

		public string Expiry
		{
				set{ expiry = value;}
				get{return expiry;}
		}

		public int VipTier
		{
				set{ vipTier = value;}
				get{return vipTier;}
		}

		public string VipBadgeColor
		{
				set{ vipBadgeColor = value;}
				get{return vipBadgeColor;}
		}
}
