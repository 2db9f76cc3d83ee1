/*
 * Groups inspector references for an item info panel, holding no logic of its own. These cover the
 * picture and name, three attribute rows of icon, caption and value, the owned count and
 * description, and the sell labels. They also cover a collect box, daily income with a value bar,
 * and a time box.
 */
using System.Collections.Generic;
using UnityEngine;

public class rIsoInfo : MonoBehaviour
{
    public GameObject elementHolder;
    public List<UISprite> hideSprites;
    public List<GameObject> hideObjects;

    public UITexture itemPic;
    public UILabel itemName;

    public UISprite attIcon1;
    public UILabel attCaption1;
    public UILabel attValue1;

    public UISprite attIcon2;
    public UILabel attCaption2;
    public UILabel attValue2;

    public UISprite attIcon3;
    public UILabel attCaption3;
    public UILabel attValue3;

    public UILabel ownedCaption;
    public UILabel ownedCount;
    public UILabel description;

    public UILabel sellCaption;
    public UILabel sellValue;
    public UILabel sellLbl;

    public GameObject collectBox;
    public UILabel collectTime;
    public UILabel collectGold;
    public UILabel collectCoinsForDays;

    public UILabel dailyIncomeCaption;
    public UILabel dailyIncomeValue;
    public UISprite bottomValueBar;

    public GameObject timeBox;
    public UILabel timeCaption;
    public UILabel timeValue;
}
