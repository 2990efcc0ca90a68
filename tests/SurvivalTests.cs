/*
 * Checks the player's meters Sustenance, Vitality and Exposure, and the DayNight cycle with a
 * MaterialTinter, stepping frames of chosen lengths so rates multiply out to round numbers. Adding
 * Sustenance or Exposure to an object gives it a Vitality that is read back with GetComponent, and
 * Exposure also gives it an InteractableInventory. Cold builds a one-colour day with a flat
 * temperature curve, so the shown temperature stays fixed while protection changes.
 */
using UnityEngine;
using Xunit;

public class SurvivalTests {
	public SurvivalTests () { Scene.New(); }

	[Fact]
	public void HungerEmptiesThenDrainsVitality () {
		Sustenance hunger = Scene.Add<Sustenance>("Player", Vector3.zero);
		Vitality vitality = hunger.GetComponent<Vitality>();
		hunger.displayTxt = Scene.Add<TextMesh>("hungerTxt", Vector3.zero);
		// Sustenance 0.5 decaying at 2 per second lasts 0.25 s. The first 0.25 s frame empties it
		// and leaves vitality at 100; the second, fully starved, drains 3 × 0.25 = 0.75 to leave
		// 99.25, and the text reads "00".
		hunger.sustenance = 0.5f;
		hunger.decayRate = 2;
		hunger.damageRate = 3;

		Host.Frame(0.25f);
		Assert.Equal(0, hunger.sustenance);
		Assert.Equal(100, vitality.vitality);
		Host.Frame(0.25f);
		Assert.Equal(99.25f, vitality.vitality, 4);
		Assert.Equal("00", hunger.displayTxt.text);
	}

	[Fact]
	public void GameOverHoldsVitalityAtZeroAndShowsTheTree () {
		Vitality vitality = Scene.Add<Vitality>("Player", Vector3.zero);
		vitality.gameOverTree = Scene.Tree();
		vitality.displayTxt = Scene.Add<TextMesh>("vitalityTxt", Vector3.zero);
		// One frame brings −5 up to 0, shows "00" and activates the game-over tree, leaf included.
		vitality.vitality = -5;

		Host.Frame(Scene.Step);
		Assert.Equal(0, vitality.vitality);
		Assert.Equal("00", vitality.displayTxt.text);
		Assert.True(Scene.AllActive(vitality.gameOverTree));
	}

	/// <summary>
	/// The camera is tagged MainCamera so Camera.main finds it. A single-key AnimationCurve
	/// evaluates to curveValue at every time.
	/// </summary>
	static DayNight Day (float curveValue, params Color[] colours) {
		Camera camera = Scene.Add<Camera>("Main Camera", Vector3.zero);
		camera.gameObject.tag = "MainCamera";
		DayNight day = Scene.Add<DayNight>("DayNight", Vector3.zero);
		day.colours = colours;
		day.tempCurve = new AnimationCurve(new Keyframe(0, curveValue));
		return day;
	}

	[Fact]
	public void DayBlendsItsColoursIntoSkyFogAndMaterialsAndWraps () {
		DayNight day = Day(1, Color.black, Color.white);
		day.dayLength = 10;
		day.dayTime = 0.25f;
		MaterialTinter tinter = Scene.Add<MaterialTinter>("Tinter", Vector3.zero);
		tinter.materialsToTint = new Material[] { new Material() };

		// A quarter of the day, then half a second: 0.3 of the way through two colours.
		Host.Frame(0.5f);
		// Starting at 0.25 of a 10 s day, 2.5 s plus the 0.5 s frame gives dayTime 3. The sky,
		// outputColour and the material's _Emissive each read 0.6, and the fog reads a tenth of
		// that, 0.06.
		Assert.Equal(3, day.dayTime, 4);
		Assert.Equal(0.6f, Camera.main.backgroundColor.g, 4);
		Assert.Equal(0.06f, RenderSettings.fogColor.g, 4);
		Assert.Equal(0.6f, day.outputColour.r, 4);
		Assert.Equal(0.6f, tinter.materialsToTint[0].GetColor("_Emissive").b, 4);

		// Seven more seconds make 10, a full day: dayTime wraps to 0, dayCount becomes 2 and the
		// colour returns to the first one, black.
		Host.Frame(7);
		Assert.Equal(0, day.dayTime);
		Assert.Equal(2, day.dayCount);
		Assert.Equal(Color.black, day.outputColour);
	}

	/// <summary>
	/// Main camera, one-colour day with curve value 0.4, and a player with Exposure whose splash
	/// object has an AudioSource.
	/// </summary>
	static Exposure Cold (int baseProtection) {
		Day(0.4f, Color.white);
		Exposure cold = Scene.Add<Exposure>("Player", Vector3.zero);
		cold.displayTxt = Scene.Add<TextMesh>("exposureTxt", Vector3.zero);
		cold.baseProtection = baseProtection;
		cold.screenSplash = Scene.Add<ScreenEffect>("splash", Vector3.zero);
		cold.screenSplash.gameObject.AddComponent<AudioSource>();
		return cold;
	}

	[Fact]
	public void ColdBeyondProtectionDrainsVitalityWithSplashAndSound () {
		// Display reads "temperature | protection". At protection 3 there is no drain and the
		// splash alpha is 0. At 1, one second costs 2 vitality, the splash shows 0.16 and the
		// sound plays at 0.12; back at 3 the sound stops.
		Exposure cold = Cold(3);
		Host.Frame(1);
		Assert.Equal("2.60 | 3", cold.displayTxt.text);
		Assert.Equal(100, cold.GetComponent<Vitality>().vitality);
		Assert.Equal(0, cold.screenSplash.strength.a);

		cold.baseProtection = 1;
		Host.Frame(1);
		Assert.Equal(98, cold.GetComponent<Vitality>().vitality, 4);
		Assert.Equal(0.16f, cold.screenSplash.strength.a, 4);
		Assert.True(cold.screenSplash.audio.isPlaying);
		Assert.Equal(0.12f, cold.screenSplash.audio.volume, 4);

		cold.baseProtection = 3;
		Host.Frame(1);
		Assert.False(cold.screenSplash.audio.isPlaying);
	}

	[Fact]
	public void WornClothingProtectsAndAFullInventoryIsShown () {
		Exposure cold = Cold(3);
		InteractableInventory inventory = cold.GetComponent<InteractableInventory>();
		inventory.capacity = 2;
		Clothing coat = Scene.Add<Clothing>("Coat", Vector3.zero);
		coat.gameObject.AddComponent<Rigidbody>();
		coat.protectionBonus = 2;
		Host.Frame(1);
		// Anything else held gives no protection.
		inventory.itemList[inventory.size++] = Scene.Add<Food>("Pie", Vector3.zero);

		// Base 3 plus the coat's protectionBonus 2 gives 5. With capacity 2 and the Pie in the
		// other slot, the inventory is full and the text says so.
		coat.gameObject.SendMessage("Touch", cold.gameObject);
		Host.Frame(1);
		Assert.Equal("2.60 | 5 (FULL CLOTHING)", cold.displayTxt.text);
	}

	[Fact]
	public void ShelterProtectsOnlyWhileInsideItsTrigger () {
		// At base 0, entering a ShelterArea's trigger shows protection 3 and vitality holds;
		// leaving shows 0 again and vitality falls.
		Exposure cold = Cold(0);
		ShelterArea shelter = Scene.Add<ShelterArea>("Shelter", Vector3.zero);
		Collider roof = shelter.gameObject.AddComponent<Collider>();
		Host.Frame(1);
		float outside = cold.GetComponent<Vitality>().vitality;

		cold.gameObject.SendMessage("OnTriggerEnter", roof);
		Host.Frame(1);
		Assert.Equal("2.60 | 3", cold.displayTxt.text);
		Assert.Equal(outside, cold.GetComponent<Vitality>().vitality);

		cold.gameObject.SendMessage("OnTriggerExit", roof);
		Host.Frame(1);
		Assert.Equal("2.60 | 0", cold.displayTxt.text);
		Assert.True(cold.GetComponent<Vitality>().vitality < outside);
	}
}
