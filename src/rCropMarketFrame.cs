/*
 * Holds the crop market frame's title label and its scroll view object.
 */
using UnityEngine;

public class rCropMarketFrame : MonoBehaviour
{
    public UILabel marketTitle;
    public GameObject scrollView;
}
