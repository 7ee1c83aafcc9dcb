using UnityEngine;

// Removed at game over.
public class TurretsManager : MonoBehaviour {
}
