/*
 * Callback signature that receives one recognized GestureType.
 */
using UnityEngine;

public delegate void ProcessGestureDelegate(GestureType gesture);
