using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CityTests {
	public CityTests () { Scene.New(); }

	/// <summary>
	/// Both spawn frequencies are zeroed so that nothing appears until a test raises one;
	/// Scene.Player runs first, so the player is in the scene before the controller.
	/// </summary>
	static CarController Traffic () {
		Scene.Player();
		CarController traffic = Scene.Add<CarController>("CarController", Vector3.zero);
		traffic.carFrequency = 0;
		traffic.peopleFrequency = 0;
		return traffic;
	}

	/// <summary>
	/// Built with Host.Prefab, so the tile itself stays outside the scene, and FindObjectsOfType in
	/// the counts below finds only its copies.
	/// </summary>
	static GridTile Tile (GridTileType type) {
		GridTile tile = Host.Prefab(type.ToString()).AddComponent<GridTile>();
		tile.gridTileType = type;
		return tile;
	}

	/// <summary>
	/// Position and facing must each match to within 0.01, and facing is compared as forward
	/// vectors, not as angles.
	/// </summary>
	static bool CarTargetAt (Vector3 position, Vector3 heading) {
		foreach (CarTarget target in Object.FindObjectsOfType(typeof(CarTarget))) {
			if (Vector3.Distance(target.transform.position, position) < 0.01f && Vector3.Distance(target.transform.forward, heading) < 0.01f) {
				return true;
			}
		}
		return false;
	}

	[Fact]
	public void CityIsAGridWithTheParkAtTheOriginAnOverpassRowAndFourCarTargetsATile () {
		Traffic();
		Generation city = Scene.Add<Generation>("Generation", Vector3.zero);
		city.dimensions = 6;
		city.carTarget = Host.Prefab("CarTarget").AddComponent<CarTarget>();
		city.parkTile = Tile(GridTileType.Park);
		city.overpassTile = Tile(GridTileType.Overpass);
		city.inputTiles = new GridTile[] { Tile(GridTileType.Other) };
		Host.Frame(Scene.Step);

		Object[] tiles = Object.FindObjectsOfType(typeof(GridTile));
		// With dimensions 6, the grid is expected to be 11 tiles a side: 11 × 11 = 121 tiles and 4
		// × 121 = 484 car targets.
		Assert.Equal(11 * 11, tiles.Length);
		Assert.Equal(4 * 11 * 11, Object.FindObjectsOfType(typeof(CarTarget)).Length);
		HashSet<float> overpassRows = new HashSet<float>();
		int parks = 0, overpasses = 0;
		foreach (GridTile tile in tiles) {
			if (tile.gridTileType == GridTileType.Park) {
				parks ++;
				Assert.Equal(Vector3.zero, tile.transform.position);
			} else if (tile.gridTileType == GridTileType.Overpass) {
				overpasses ++;
				overpassRows.Add(tile.transform.position.z);
			} else {
				// A tile facing along an axis has one of forward.x and forward.z at zero, so their
				// product is 0 to 4 places: (0,0,1) gives 0, while a 45° turn gives 0.7071 ×
				// 0.7071 ≈ 0.5 and fails.
				Assert.Equal(0, tile.transform.forward.x * tile.transform.forward.z, 4);
			}
		}
		Assert.Equal(1, parks);
		Assert.Equal(11, overpasses);
		// One row, from 1 up to below dimensions / 2.
		Assert.Contains(Assert.Single(overpassRows), new float[] { 60, 120 });
		// The four targets sit 29 along one axis and 25 along the other, and each heading turns
		// 90° from the last: +Z, +X, −Z, −X.
		Assert.True(CarTargetAt(new Vector3(29, 0, 25), Vector3.forward));
		Assert.True(CarTargetAt(new Vector3(-25, 0, 29), Vector3.right));
		Assert.True(CarTargetAt(new Vector3(-29, 0, -25), Vector3.forward * -1));
		Assert.True(CarTargetAt(new Vector3(25, 0, -29), Vector3.right * -1));
	}

	[Fact]
	public void CarsSpawnInTheDistanceBandDriveForwardAndGoAtKillDist () {
		CarController traffic = Traffic();
		traffic.carFrequency = 1;
		traffic.killDist = 30;
		traffic.carTypes = new CarMovement[] { Host.Prefab("Car").AddComponent<CarMovement>() };
		// Euler(0, 90, 0) turns forward (0,0,1) into (1,0,0), which is why the car is later
		// expected 10 further along Vector3.right after one second.
		Scene.Add<CarTarget>("CarTarget", new Vector3(0, 0, 10)).transform.rotation = Quaternion.Euler(0, 90, 0);
		// The player is 10 away: nearer than minDist, then beyond maxDist.
		traffic.minDist = 11;
		Scene.Run(2.5f);
		traffic.minDist = 0;
		traffic.maxDist = 9;
		Scene.Run(1);
		Assert.Empty(Object.FindObjectsOfType(typeof(CarMovement)));

		traffic.maxDist = 250;
		Scene.Run(1);
		traffic.carFrequency = 0;
		CarMovement car = (CarMovement)Object.FindObjectOfType(typeof(CarMovement));
		Vector3 start = car.transform.position;
		Scene.Run(1);
		Assert.Equal(0, Vector3.Distance(start + Vector3.right * 10, car.transform.position), 4);
		Scene.Run(3);
		Assert.True(car == null);
	}

	[Fact]
	public void PeopleSpawnAtNodesUpToTheCapWalkNodeToNodeAndGoAtKillDist () {
		CarController traffic = Traffic();
		traffic.peopleFrequency = 1;
		traffic.maxNumPeople = 1;
		traffic.minDist = 5;
		traffic.maxDist = 25;
		traffic.peopleTypes = new PersonMove[] { Host.Prefab("Person").AddComponent<PersonMove>() };
		PersonMoveNode a = Scene.Add<PersonMoveNode>("A", new Vector3(10, 0, 0));
		PersonMoveNode b = Scene.Add<PersonMoveNode>("B", new Vector3(10, 0, 30));
		a.adjacent = new PersonMoveNode[] { b };
		b.adjacent = new PersonMoveNode[] { a };

		Scene.Run(6);
		Assert.Single(Object.FindObjectsOfType(typeof(PersonMove)));
		Assert.Equal(1, traffic.numPeople);
		PersonMove person = (PersonMove)Object.FindObjectOfType(typeof(PersonMove));
		Assert.Same(b, person.node);
		Assert.True(person.transform.position.z > 1.5f);

		traffic.peopleFrequency = 0;
		traffic.killDist = 5;
		Scene.Run(1);
		Assert.True(person == null);
		Assert.Equal(0, traffic.numPeople);
	}
}
