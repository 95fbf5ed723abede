/*
 * Adds no behaviour; requiring it makes Unity attach a SpriteRenderer.
 */
using UnityEngine;

[RequireComponent (typeof (SpriteRenderer))]
public class SushiFoundation : MonoBehaviour {
}
