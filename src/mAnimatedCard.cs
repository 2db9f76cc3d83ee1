/*
 * Holds a card's texture, its transform and its parent transform.
 */
using UnityEngine;

public class mAnimatedCard {

    public UITexture tex;
    public Transform card;
    public Transform parent;
}
