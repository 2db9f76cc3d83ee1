/*
 * On a tap, asks cHubMapPanel to walk the character to this tile's path number.
 */
using UnityEngine;

public class eTile : MonoBehaviour
{
   public void TileTapped()
   {
		rTile t = this.gameObject.GetComponent<rTile>();
		Singleton<cHubMapPanel>.Instance.WalkCharacter(t.pathTileNumber);
   }
}
