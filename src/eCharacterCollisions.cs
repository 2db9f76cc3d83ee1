/*
 * Keeps the character's widget drawn above every UI widget its trigger currently overlaps.
 * Entering a trigger adds that widget's depth to a set and exiting removes it. Each time, the
 * character's depth is set to the highest depth in the set plus 3. Nothing changes while
 * cHubMapPanel.IgnoreCollision is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class eCharacterCollisions : MonoBehaviour
{
    /// <summary>
    /// Depths are stored, not colliders. Two overlapped widgets with the same depth count once, and
    /// leaving either of them removes that depth.
    /// </summary>
    private HashSet<int> depthSet = new HashSet<int>();

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (!Singleton<cHubMapPanel>.Instance.IgnoreCollision)
        {
            depthSet.Add(col.gameObject.GetComponent<UIWidget>().depth);

            int highestDepth = int.MinValue;

            foreach (int depth in depthSet)
            {
                if (depth > highestDepth) { highestDepth = depth; }
            }

            // For example, overlapping widgets at depths 4 and 9 put the character at depth 12.
            this.gameObject.GetComponent<UIWidget>().depth = highestDepth + 3;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (!Singleton<cHubMapPanel>.Instance.IgnoreCollision)
        {
            int depth = col.gameObject.GetComponent<UIWidget>().depth;
            depthSet.Remove(depth);
            int highestDepth = int.MinValue;

            foreach (int newDepth in depthSet)
            {
                if (newDepth > highestDepth) { highestDepth = newDepth; }
            }

            // With no overlaps left, the depth is kept as it is.
            if (depthSet.Count > 0) { this.gameObject.GetComponent<UIWidget>().depth = highestDepth + 3; }
        }
    }
}
