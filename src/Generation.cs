/*
 * Builds a square city grid on Start, or from the Generate context menu. The grid has a park at
 * the origin and one full row of overpass tiles at a random forward offset. Random input tiles,
 * each turned by a random multiple of 90 degrees, fill every remaining cell. Each placed tile also
 * gets four carTarget instances rotated 0, 90, 180 and 270 degrees.
 */
using UnityEngine;

public class Generation : MonoBehaviour {
	public const float tileSize = 60.0f;
	const float carTargetX = 29.0f;
	const float carTargetZ = 2.5f * 10;
	public int generationSeed;
	public CarTarget carTarget;
	public GridTile parkTile;
	public GridTile overpassTile;
	public GridTile[] inputTiles;
	private GridTile[,] tiles;
	public int dimensions = 10;

	// Use this for initialization
	void Start ()
	{
		Generate();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	[ContextMenu("Generate")]
	void Generate()
	{
		// With dimensions 10 the array is 19 by 19, and grid coordinate c maps to index c + 9, so
		// -9..9 becomes 0..18.
		tiles = new GridTile[dimensions*2-1, dimensions*2-1];
		
		// Car dimensions
		Vector3 offsetCarBL = new Vector3(carTargetX, 0, carTargetZ);
		// Each offset is the previous one turned a quarter turn about the y axis.
		Vector3 offsetCarTL = new Vector3(-carTargetZ, 0, carTargetX);
		Vector3 offsetCarTR = new Vector3(-carTargetX, 0, -carTargetZ);
		Vector3 offsetCarBR = new Vector3(carTargetZ, 0, -carTargetX);

		// Origin Park Tile
		GameObject originPark = Instantiate(parkTile.gameObject, Vector3.zero, Quaternion.identity) as GameObject;

		tiles[dimensions-1, dimensions-1] = originPark.GetComponent<GridTile>();

		Instantiate(carTarget, offsetCarBL, Quaternion.identity);
		Instantiate(carTarget, offsetCarTL, Quaternion.Euler(0, 90, 0));
		Instantiate(carTarget, offsetCarTR, Quaternion.Euler(0, 180, 0));
		Instantiate(carTarget, offsetCarBR, Quaternion.Euler(0, 270, 0));

		// Overpass streets!
		int overpass = Random.Range(1, dimensions/2);
		// 	Forward direction
		for (int i=-dimensions+1; i<dimensions; ++i)
		{
			Vector3 offsetRegular = Vector3.forward * overpass * tileSize + Vector3.right * i * tileSize;

			GameObject tile = Instantiate(overpassTile.gameObject, offsetRegular, Quaternion.identity) as GameObject;

			// The first index is the forward axis, as in the fill loop below, so the fill loop
			// skips these cells.
			tiles[overpass + dimensions-1, i + dimensions-1] = tile.GetComponent<GridTile>();

			if (tile.GetComponent<GridTile>() == null)
			{
				Debug.Log("NUll!");
			}

			Instantiate(carTarget, offsetRegular + offsetCarBL, Quaternion.identity);
			Instantiate(carTarget, offsetRegular + offsetCarTL, Quaternion.Euler(0, 90, 0));
			Instantiate(carTarget, offsetRegular + offsetCarTR, Quaternion.Euler(0, 180, 0));
			Instantiate(carTarget, offsetRegular + offsetCarBR, Quaternion.Euler(0, 270, 0));
		}

		for (int x=-dimensions+1; x<dimensions; ++x)
		{
			for (int y=-dimensions+1; y<dimensions; ++y)
			{
				if (tiles[x + dimensions-1, y + dimensions-1] == null)
				{
					GridTile inputGridTile = inputTiles[Random.Range(0, inputTiles.Length)];

					// Offset = forward
					Vector3 offsetRegular = Vector3.forward * x * tileSize + Vector3.right * y * tileSize;
					Quaternion rot = Quaternion.Euler(0, Random.Range(0, 4) * 90.0f, 0);
					GameObject tile = Instantiate(inputGridTile.gameObject, offsetRegular, rot) as GameObject;

					tiles[x + dimensions-1, y + dimensions-1] = tile.GetComponent<GridTile>();

					// Generate cars for that tile
					Instantiate(carTarget, offsetRegular + offsetCarBL, Quaternion.identity);
					Instantiate(carTarget, offsetRegular + offsetCarTL, Quaternion.Euler(0, 90, 0));
					Instantiate(carTarget, offsetRegular + offsetCarTR, Quaternion.Euler(0, 180, 0));
					Instantiate(carTarget, offsetRegular + offsetCarBR, Quaternion.Euler(0, 270, 0));
				}
			}
		}
	}
}
