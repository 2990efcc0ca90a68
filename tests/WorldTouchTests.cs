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
}
