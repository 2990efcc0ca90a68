using UnityEngine;

// The start: builds in code what a level's scene would hold, from the game's own scripts, and
// plays it on the engine stand-in. The scripts decide what happens; this only holds keys.
static class Program {
	const int touchLayer = 8;
	const float fps = 30;

	static T Add<T> (string name, Vector3 position) where T : Component {
		GameObject g = new GameObject(name);
		g.transform.position = position;
		return g.AddComponent<T>();
	}

	// A blank tile: the art is a placeholder.
	static GridTile Tile (string name, GridTileType type) {
		GridTile tile = Host.Prefab(name).AddComponent<GridTile>();
		tile.gridTileType = type;
		return tile;
	}

	static void Main () {
		Random.seed = 7;

		// The player, its camera and its HUD.
		WorldTouch player = Add<WorldTouch>("Player", Vector3.zero);
		player.gameObject.tag = "Player";
		player.interactables = 1 << touchLayer;
		player.crossHair = Add<Renderer>("crossHair", Vector3.zero).gameObject;
		Camera camera = Add<Camera>("Main Camera", Vector3.up);
		camera.gameObject.tag = "MainCamera";
		camera.transform.parent = player.transform;
		Vitality vitality = player.gameObject.AddComponent<Vitality>();
		Sustenance sustenance = player.gameObject.AddComponent<Sustenance>();
		Exposure exposure = player.gameObject.AddComponent<Exposure>();
		Wallet wallet = player.gameObject.AddComponent<Wallet>();
		vitality.displayTxt = Add<TextMesh>("vitalityTxt", Vector3.zero);
		sustenance.displayTxt = Add<TextMesh>("sustenanceTxt", Vector3.zero);
		exposure.displayTxt = Add<TextMesh>("exposureTxt", Vector3.zero);
		wallet.displayTxt = Add<TextMesh>("walletTxt", Vector3.zero);
		player.gameObject.AddComponent<EscapeExiter>();

		DayNight dayNight = Add<DayNight>("DayNight", Vector3.zero);
		dayNight.colours = new Color[] { new Color(0.1f, 0.1f, 0.3f), new Color(1, 0.8f, 0.6f), Color.white, new Color(0.9f, 0.5f, 0.3f) };
		dayNight.tempCurve = new AnimationCurve(new Keyframe(0, 0.2f), new Keyframe(0.5f, 1), new Keyframe(1, 0.2f));

		// The city and its traffic are made by the game's own Generation and CarTargets.
		CarController traffic = Add<CarController>("CarController", Vector3.zero);
		traffic.carTypes = new CarMovement[] { Host.Prefab("Car").AddComponent<CarMovement>() };
		traffic.peopleTypes = new PersonMove[] { Host.Prefab("Person").AddComponent<PersonMove>() };
		Generation city = Add<Generation>("Generation", Vector3.zero);
		city.dimensions = 3;
		city.carTarget = Host.Prefab("CarTarget").AddComponent<CarTarget>();
		city.parkTile = Tile("Park", GridTileType.Park);
		city.overpassTile = Tile("Overpass", GridTileType.Overpass);
		city.inputTiles = new GridTile[] { Tile("Block", GridTileType.Other) };

		PersonLinesRef lines = Add<PersonLinesRef>("PersonLinesRef", Vector3.zero);
		lines.helloPos = new string[] { "Hi there." };
		lines.helloNeg = new string[] { "Go away." };
		lines.foodPos = new string[] { "Have my sandwich." };
		lines.foodNeg = new string[] { "I have nothing to eat." };
		lines.clothingPos = new string[] { "Take my old coat." };
		lines.clothingNeg = new string[] { "Buy your own." };
		lines.begPos = new string[] { "Here's a dollar." };
		lines.begNeg = new string[] { "Get a job." };
		lines.jobNeg = new string[] { "We're not hiring." };
		lines.storeGreet = new string[] { "What'll it be?" };

		// Ahead of the player's camera: the food first, the coin behind it.
		Food food = Add<Food>("Food", new Vector3(0, 1, 3));
		food.sustenanceBonus = 20;
		Currency coin = Add<Currency>("Coin", new Vector3(0, 1, 6));
		coin.value = 50;
		foreach (Component thing in new Component[] { food, coin }) {
			thing.gameObject.layer = touchLayer;
			thing.gameObject.AddComponent<Collider>();
		}

		// Touch at 2 s (the food) and at 4 s (the coin), then hold Escape at 40 s.
		for (int frame = 0; !Application.quit; frame ++) {
			float time = frame / fps;
			KeyCode[] held = time >= 40 ? new[] { KeyCode.Escape }
				: (time >= 2 && time < 2.5f) || (time >= 4 && time < 4.5f) ? new[] { KeyCode.Mouse0 } : new KeyCode[0];
			Host.Frame(1 / fps, held);
			if (frame % fps == 0) {
				System.Console.WriteLine(time + " s: vitality " + vitality.displayTxt.text + ", sustenance " + sustenance.displayTxt.text
					+ ", money " + wallet.displayTxt.text + ", exposure " + exposure.displayTxt.text
					+ ", day " + dayNight.dayCount + ", cars " + Object.FindObjectsOfType(typeof(CarMovement)).Length);
			}
		}
		System.Console.WriteLine("Escape: quit after " + Time.time.ToString("0.0") + " s");
	}
}
