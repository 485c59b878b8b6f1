/*
 * A MonoBehaviour with no members; attached to an object, it adds no behaviour.
 */
using UnityEngine;

public class OpenCharacter : MonoBehaviour {
}
