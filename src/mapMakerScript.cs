/*
 * At Start, builds a 6×6 isometric grid of "Tile" prefabs under a new UIPanel parented to the main
 * camera. Each tile gets a block of rising depths, so later tiles draw over earlier ones. All
 * tiles start as path tiles with job 0 and disabled buttons.
 */
using UnityEngine;

public class mapMakerScript : MonoBehaviour
{
    private int mapSize = 6;

	private void Start ()
    {
        GameObject hubMapPanel = new GameObject();
        hubMapPanel.name = "HubMapPanel";
        hubMapPanel.AddComponent<UIPanel>();
        hubMapPanel.transform.parent = Camera.main.transform;
        hubMapPanel.transform.localPosition = Vector3.zero;
        hubMapPanel.transform.localScale = Vector3.one;

        int dd = 1;// depth dump
        for (int i = 0; i < mapSize; i++)
        {
            for (int j = 0; j < mapSize; j++)
            {
                GameObject tile = Instantiate(Resources.Load("Tile")) as GameObject;
                tile.transform.parent = hubMapPanel.transform;
                // Each step in i moves the tile right and down, and each step in j moves it left
                // and down. For example, i=1, j=0 gives (47.9, 169.7) and i=0, j=1 gives (-47.9,
                // 169.7).
                tile.transform.localPosition = new Vector3((i * 47.9f) + (-j * 47.9f), (-i * 30.3f) + (-j * 30.3f) + 200f);
                tile.transform.localScale = Vector3.one;

                // Each tile uses depths dd to dd+4: the tile, the watermarks, Decor1-2, one
                // skipped value, then Decor3-5. The first tile uses 1, 2, 3 and 5, and the next
                // tile starts at 6.
                tile.GetComponent<UIWidget>().depth = dd; dd++;
                rTile t = tile.GetComponent<rTile>();
                t.jobCompletedWatermark.GetComponent<UIWidget>().depth = dd;
                t.jobLockedWatermark.GetComponent<UIWidget>().depth = dd;
                t.jobUnlockedWatermark.GetComponent<UIWidget>().depth = dd; dd++;

                t.Decor1.GetComponent<UIWidget>().depth = dd;
                t.Decor2.GetComponent<UIWidget>().depth = dd; dd+=2;

                t.Decor3.GetComponent<UIWidget>().depth = dd;
                t.Decor4.GetComponent<UIWidget>().depth = dd;
                t.Decor5.GetComponent<UIWidget>().depth = dd; dd++;

                // The coordinates are stored as (j, i), the reverse of the loop order.
                t.tileCoordinates = new Vector2(j, i);
                t.tileButton.enabled = false;
                t.isPathTile = true;
                t.jobNumber = 0;
            }
        }
	}
}
