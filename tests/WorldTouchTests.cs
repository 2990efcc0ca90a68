/*
 * Checks WorldTouch, the player's touch ray cast from the main camera along +Z. The crosshair
 * turns green while touchable food is ahead, holding Mouse0 eats it, and objects off the touch
 * layer or beyond raycastLength are ignored. Sustenance decay is zeroed so any change comes from
 * eating.
 */
using UnityEngine;
using Xunit;

public class WorldTouchTests {
	public WorldTouchTests () { Scene.New(); }

	[Fact]
	public void TouchKeyEatsTheFoodAheadOfTheCamera () {
		WorldTouch player = Scene.Player();
		Sustenance sustenance = player.gameObject.AddComponent<Sustenance>();
		sustenance.decayRate = 0;
		player.crossHair = Scene.Add<Renderer>("crossHair", Vector3.zero).gameObject;
		// Food at (0, 1, 5) lies straight ahead of the camera, one unit up. Two frames of Mouse0
		// eat it and raise sustenance from 100 to 101, the cursor is hidden, and the crosshair
		// turns red once the food is gone.
		Food food = Scene.Touchable<Food>(new Vector3(0, 1, 5));

		Host.Frame(Scene.Step);
		Assert.Equal(Color.green, player.crossHair.renderer.material.color);
		Assert.False(Screen.showCursor);
		Scene.Run(0.2f, KeyCode.Mouse0);

		Assert.True(food == null);
		Assert.Equal(101, sustenance.sustenance);
		Host.Frame(Scene.Step);
		Assert.Equal(Color.red, player.crossHair.renderer.material.color);
	}

	[Fact]
	public void NothingOffTheLayerOrOutOfRangeIsTouched () {
		WorldTouch player = Scene.Player();
		player.gameObject.AddComponent<Sustenance>().decayRate = 0;
		player.crossHair = Scene.Add<Renderer>("crossHair", Vector3.zero).gameObject;
		// With raycastLength 10 the food at z = 3 is on layer 0, outside interactables, and the
		// food at z = 20 is too far. Both survive, sustenance stays 100 and the crosshair stays
		// red.
		player.raycastLength = 10;
		Food offLayer = Scene.Touchable<Food>(new Vector3(0, 1, 3));
		offLayer.gameObject.layer = 0;
		Food tooFar = Scene.Touchable<Food>(new Vector3(0, 1, 20));

		Scene.Run(0.3f, KeyCode.Mouse0);

		Assert.False(offLayer == null || tooFar == null);
		Assert.Equal(100, player.GetComponent<Sustenance>().sustenance);
		Assert.Equal(Color.red, player.crossHair.renderer.material.color);
	}
}
