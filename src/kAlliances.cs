using System.Collections.Generic;
using UnityEngine;

public static class kAlliances {
    /// <summary>
    /// Locale keys of the descriptions given to an alliance whose description is left empty.
    /// </summary>
    public static readonly List<string> ALLIANCE_DESC_KEYS = new List<string> { gLocale.KEY_DESFAULT_ALLIANCE_DESC_0 };

    /// <summary>
    /// Glow of every second row in the member list.
    /// </summary>
    public static readonly Color ALTERNATE_CELL_GLOW_COLOR = new Color(1f, 1f, 1f, 0.25f);
}
