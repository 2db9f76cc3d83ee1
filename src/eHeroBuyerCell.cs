/*
 * Buys the hero stored on the tapped cell's rHeroBuyerCell component.
 */
using UnityEngine;

public class eHeroBuyerCell : MonoBehaviour 
{
    public void HeroTapped() {
        rHeroBuyerCell heroBuyerCellRef = gameObject.GetComponent<rHeroBuyerCell>();
        Singleton<cHeroBuyerDialog>.Instance.BuyHero(heroBuyerCellRef.hero);
    }
}
