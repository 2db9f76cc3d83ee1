/*
 * Holds the label that ShowDefenceUpgradeLevel fills with the level text.
 */
using UnityEngine;

public class rDefenceUpgradeLevel : MonoBehaviour
{
    public UILabel level;
}
