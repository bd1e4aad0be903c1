// Stand-in for NGUI's UIAnchor: a plain component that anchors a widget to the screen.
using UnityEngine;

public class UIAnchor : MonoBehaviour { }
