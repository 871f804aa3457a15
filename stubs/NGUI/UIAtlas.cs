// Stand-in for NGUI's UIAtlas: a sprite atlas; only its identity is used.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
