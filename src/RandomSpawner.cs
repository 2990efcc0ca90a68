using UnityEngine;

// Kept by Kiosk as qacSpawner; it has no members yet.
public class RandomSpawner : MonoBehaviour {
}
