/*
 * Holds one hero buyer cell's labels, its image and the base hero it offers.
 */
using UnityEngine;

public class rHeroBuyerCell : MonoBehaviour 
{
    public mHeroBase hero;
    public UILabel heroName;
    public UITexture heroImage;
    public UILabel heroAttack;
    public UILabel heroGrade;
    public UILabel heroDefense;
}
