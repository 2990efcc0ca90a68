/*
 * Checks the pickups Food, Currency, Medicine, Clothing and TouchStash by sending each a Touch
 * message that names the toucher, then reading the toucher's state. Each fact steps one frame
 * before the first touch. Removal of an item is checked only after a further frame, through
 * Unity's == null test on the destroyed object.
 */
using UnityEngine;
using Xunit;

public class ItemTests {
	public ItemTests () { Scene.New(); }

	static void Touch (Component thing, Component toucher) {
		// Passes the toucher's GameObject, as the player's touch does.
		thing.gameObject.SendMessage("Touch", toucher.gameObject);
	}

	[Fact]
	public void FoodFeedsTheToucherAndIsGoneNextFrame () {
		Sustenance eater = Scene.Add<Sustenance>("Player", Vector3.zero);
		Food food = Scene.Add<Food>("Food", Vector3.zero);
		food.sustenanceBonus = 5;
		Host.Frame(Scene.Step);
		// The baseline is taken after the first frame, so the touch alone must add exactly
		// sustenanceBonus, 5.
		float before = eater.sustenance;

		Touch(food, eater);
		Assert.Equal(before + 5, eater.sustenance);
		Host.Frame(Scene.Step);
		Assert.True(food == null);
	}

	[Fact]
	public void FoodStaysWhenTheToucherCannotEat () {
		Food food = Scene.Add<Food>("Food", Vector3.zero);
		Host.Frame(Scene.Step);
		// A Transform-only toucher has no Sustenance, and after two more frames the food is still
		// there.
		Touch(food, Scene.Add<Transform>("Stranger", Vector3.zero));
		Scene.Run(0.2f);
		Assert.False(food == null);
	}

	[Fact]
	public void MoneyGoesToTheWalletWhichWinsAtTheBalance () {
		// Money is set to 40 after the first frame, and one frame confirms the win tree is still
		// hidden. A coin worth 60 then reaches winBalance 100 exactly, shows "100", removes the
		// coin and activates both root and leaf of the tree.
		Wallet wallet = Scene.Add<Wallet>("Player", Vector3.zero);
		wallet.winBalance = 100;
		wallet.displayTxt = Scene.Add<TextMesh>("moneyTxt", Vector3.zero);
		wallet.winTree = Scene.Tree();
		Currency coin = Scene.Add<Currency>("Coin", Vector3.zero);
		coin.value = 60;
		Host.Frame(Scene.Step);
		wallet.money = 40;
		Host.Frame(Scene.Step);
		Assert.False(wallet.winTree.gameObject.activeSelf);

		Touch(coin, wallet);
		Host.Frame(Scene.Step);
		Assert.Equal(100, wallet.money);
		Assert.Equal("100", wallet.displayTxt.text);
		Assert.True(coin == null);
		Assert.True(Scene.AllActive(wallet.winTree));
	}

	[Fact]
	public void MedicineHealsAndIsGone () {
		Vitality patient = Scene.Add<Vitality>("Player", Vector3.zero);
		patient.vitality = 50;
		Medicine pill = Scene.Add<Medicine>("Pill", Vector3.zero);
		pill.healthBonus = 20;
		Host.Frame(Scene.Step);

		// 50 + 20 = 70, read one frame after the touch.
		Touch(pill, patient);
		Host.Frame(Scene.Step);
		Assert.Equal(70, patient.vitality);
		Assert.True(pill == null);
	}

	[Fact]
	public void ClothingIsParkedInTheNextSlotUntilTheInventoryIsFull () {
		InteractableInventory inventory = Scene.Add<InteractableInventory>("Player", Vector3.zero);
		inventory.capacity = 1;
		Clothing coat = Scene.Add<Clothing>("Coat", Vector3.one);
		Clothing hat = Scene.Add<Clothing>("Hat", Vector3.one);
		coat.gameObject.AddComponent<Rigidbody>();
		hat.gameObject.AddComponent<Rigidbody>();
		Host.Frame(Scene.Step);

		// With capacity 1 the coat is parked at (−100, −100, −100) with gravity and collisions
		// off, stored in slot 0, and size becomes 1.
		Touch(coat, inventory);
		Assert.Equal(new Vector3(-100, -100, -100), coat.transform.position);
		Assert.False(coat.rigidbody.useGravity || coat.rigidbody.detectCollisions);
		Assert.Same(coat, inventory.itemList[0]);
		Assert.Equal(1, inventory.size);

		// Full: the hat stays, and once refused it is refused for good.
		Touch(hat, inventory);
		// Only size is cleared; the coat stays in itemList, and the hat's second touch still
		// leaves it at (1, 1, 1) with size 0.
		inventory.size = 0;
		Touch(hat, inventory);
		Assert.Equal(Vector3.one, hat.transform.position);
		Assert.Equal(0, inventory.size);
	}

	[Fact]
	public void StashThrowsOneItemATouchFromItselfUntilEmpty () {
		GameObject coinPrefab = Host.Prefab("Coin");
		coinPrefab.AddComponent<Currency>();
		coinPrefab.AddComponent<Rigidbody>();
		coinPrefab.AddComponent<Collider>();
		TouchStash stash = Scene.Add<TouchStash>("Stash", new Vector3(0, 0, 5));
		stash.gameObject.AddComponent<Collider>();
		stash.size = 2;
		stash.randomList = new GameObject[] { coinPrefab };
		Host.Frame(Scene.Step);

		// Three touches against a size of 2: two coins appear and the third touch spawns nothing.
		// The later coin starts at the stash's position with a nonzero velocity, and size ends at
		// 0.
		for (int i = 0; i < 3; i ++) {
			Touch(stash, stash);
		}
		Object[] coins = Object.FindObjectsOfType(typeof(Currency));
		Assert.Equal(2, coins.Length);
		Assert.Equal(stash.transform.position, ((Currency)coins[1]).transform.position);
		Assert.NotEqual(Vector3.zero, ((Currency)coins[1]).rigidbody.velocity);
		Assert.Equal(0, stash.size);
	}
}
