using UnityEngine;

// Generic grid tile class which will allow hotswapping based on the whole roads to overpasses
public class GridTile : MonoBehaviour
{
	/// <summary>
	/// Defaults to Other; set per prefab to tell tile kinds apart.
	/// </summary>
	public GridTileType gridTileType = GridTileType.Other;
}
