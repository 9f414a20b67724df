/*
 * Stand-in for the UGUI minimap package: the map's target and the items whose icons it shows,
 * as plain state with nothing drawn.
 */
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;                     // What the map centres on
}

public class bl_MiniMapItem : MonoBehaviour
{
    public bool show = true;                        // The item's icon is on the map

    public void DestroyItem(bool immediate)
    {
        show = false;
    }
}
