/*
 * Icon and name label of one unlocked-item entry, filled by cLevelUpView for each item.
 */
using UnityEngine;

public class rUnlockedItem : MonoBehaviour
{
    public UITexture itemIcon;
    public UILabel itemName;
}
