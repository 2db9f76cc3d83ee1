using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Operations that are commonly used in client.
/// </summary>
public static class GlobalUtils
{
   /// <summary>
   /// Creates DateTime object from long timestamp.
   /// </summary>
   public static DateTime ConvertFromUnixEpoch(double epochSeconds)
   {
      // UNIX_EPOCH plus the seconds, e.g. 86400 is one day after the epoch.
      return kGlobalConstants.UNIX_EPOCH.AddSeconds(epochSeconds);
   }

   /// <summary>
   /// Converts DateTime object to unix long timestamp.
   /// </summary>
   public static double ConvertToUnixEpoch(DateTime date)
   {
      // Converts to UTC first, so local times give the same epoch value.
      return (date.ToUniversalTime() - kGlobalConstants.UNIX_EPOCH).TotalSeconds;
   }

   /// <summary>
   /// Gives difference between given time and current time in human readable format.
   /// </summary>
   public static string ToAgoString(this DateTime dateTime)
   {
      // dateTime is taken as UTC; a future time gives a negative span and an empty string.
      TimeSpan ts = DateTime.UtcNow - dateTime;

      // Years and months round up, e.g. 400 days gives "2y ago" and 31 days gives "2M ago";
      // exactly 365 days falls into months as "13M ago".
      if (ts.Days > 365)
      {
         int years = ts.Days / 365;
         if (ts.Days % 365 != 0)
         {
            years += 1;
         }

         return string.Format("{0}y ago", years);
      }
      else if (ts.Days > 30)
      {
         int months = ts.Days / 30;
         if (ts.Days % 30 != 0)
         {
            months += 1;
         }

         return string.Format("{0}M ago", months);
      }
      else if (ts.Days > 0)
      {
         return string.Format("{0}d ago", ts.Days);
      }
      else if (ts.Hours > 0)
      {
         return string.Format("{0}h ago", ts.Hours);
      }
      else if (ts.Minutes > 0)
      {
         return string.Format("{0}m ago", ts.Minutes);
      }

      // Anything under a minute gives an empty string.
      return string.Empty;
   }

   /// <summary>
   /// Enqueues an item to current queue.
   /// </summary>
   public static void EnqueueQueue<T>(this Queue<T> queue, Queue<T> other)
   {
      // Adds every item of other to queue in order and leaves other unchanged.
      foreach (T item in other)
      {
         queue.Enqueue(item);
      }
   }

   /// <summary>
   /// Assigns new parent to a gameobject.
   /// </summary>
    public static void SetParent(this GameObject child, GameObject parent)
    {
        Transform transform = child.transform;
        // Local transform and layer are reset after reparenting so the child sits at the parent's
        // origin and renders on its layer.
        transform.SetParent(parent.transform);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
        child.layer = parent.layer;
    }

   /// <summary>
   /// Assigns UITable as parent to a gameobject.
   /// </summary>
    public static void AddCell(this UITable table, GameObject go)
    {
        SetParent(go, table.gameObject);
        // The newest cell goes first, so the last child is the oldest.
        go.transform.SetAsFirstSibling();
    }

   /// <summary>
   /// Assigns UITable as parent to a gameobject. If cell list size goes beyond the max size,
   /// then least recent cell get destroyed from cell list.
   /// </summary>
    public static void AddCell(this UITable table, GameObject go, int maxSize)
    {
        SetParent(go, table.gameObject);
        go.transform.SetAsFirstSibling();

        Transform tableTransform = table.transform;
        // Recycles from the end, the oldest cells, until at most maxSize remain; this loop relies
        // on Recycle removing the child from the table.
        while (tableTransform.childCount > maxSize)
        {
            tableTransform.GetChild(tableTransform.childCount - 1).gameObject.Recycle();
        }
    }

   /// <summary>
   /// Converts ArrayList to List.
   /// </summary>
   public static List<T> ToList<T>(this System.Collections.ArrayList arrayList)
   {
      var list = new List<T>(arrayList.Count);
      for (int i = 0; i < arrayList.Count; i++)
      {
         // Each element is cast, so a wrong element type throws InvalidCastException.
         list.Add((T)arrayList[i]);
      }

      return list;
   }
}
