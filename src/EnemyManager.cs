using UnityEngine;

// Removed at game over.
public class EnemyManager : MonoBehaviour {
}
