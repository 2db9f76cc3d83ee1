/*
 * Holds the champions dialog's title label and its champion card objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class rViewChampionsDialog : MonoBehaviour 
{
    public UILabel titleLabel;
    public List<GameObject> championCardList;
}
