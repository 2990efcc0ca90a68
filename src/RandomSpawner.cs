using UnityEngine;

// Kept by Kiosk as spawner; it has no members yet.
public class RandomSpawner : MonoBehaviour {
}
