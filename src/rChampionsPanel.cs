/*
 * References for the champions panel prefab. The width of referenceSprite drives the container
 * scale, and championCardList supplies the cards by slot index.
 */
using UnityEngine;
using System.Collections.Generic;

public class rChampionsPanel : MonoBehaviour {
	public GameObject tutorialArrow;
	public GameObject championCardsContainer;
	public UISprite referenceSprite;
	public List<GameObject> championCardList;
	public UILabel guidanceLabel;

	protected rChampionsPanel() {
	}
}
