// Stand-in for NGUI's UIWidgetContainer: the base of tables, grids, progress bars and buttons.
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
