/*
 * Opens the detail view for the tapped cell's hero, passing the cell's local position.
 */
using UnityEngine;

public class eViewChampionsCell : MonoBehaviour 
{
    public void HeroTapped() {
        rViewChampionsCell viewChampionRef = gameObject.GetComponent<rViewChampionsCell>();
        Singleton<cHeroDetailView>.Instance.Open(viewChampionRef.hero, viewChampionRef.transform.localPosition, Vector3.zero);
    }
}
