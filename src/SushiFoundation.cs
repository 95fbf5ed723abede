using UnityEngine;

/// <summary>
/// Marker component with no behaviour of its own.
/// </summary>
[RequireComponent (typeof (Sprite))]
public class SushiFoundation : MonoBehaviour {
}
