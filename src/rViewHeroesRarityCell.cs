/*
 * Marks a rarity cell; hero cards are parented under its GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class rViewHeroesRarityCell : MonoBehaviour 
{
	public List <GameObject> heroCards;
}
