/*
 * Crown positions on the region map, one for each region. UpdateCrownPosition indexes
 * DOMINION_POSITIONS by region, so the entry order must match region IDs 0 to 4.
 */
using UnityEngine;

public class kDominion
{
	// dominion local positions
	public static Vector3 DOMINION_0_POSITION = new Vector3(36, 57.3f, 0);
	public static Vector3 DOMINION_1_POSITION = new Vector3(170.11f, -54.5f, 0);
	public static Vector3 DOMINION_2_POSITION = new Vector3(-132.9f, -59.2f, 0);
	public static Vector3 DOMINION_3_POSITION = new Vector3(170.7f, 116.03f, 0);
	public static Vector3 DOMINION_4_POSITION = new Vector3(-137.9f, 93.72f, 1);

	public static readonly Vector3[] DOMINION_POSITIONS =
	{
		DOMINION_0_POSITION,
		DOMINION_1_POSITION,
		DOMINION_2_POSITION,
		DOMINION_3_POSITION,
		DOMINION_4_POSITION,
	};
}
