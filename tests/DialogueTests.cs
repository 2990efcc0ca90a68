/*
 * Checks the dialogue menus of Kiosk and NPCPerson and the numbered InGameButton they list, by
 * building each owner and its named children in code, sending it the messages a touch or a trigger
 * would send, and playing frames with digit keys held. Shop and Person set every field before the
 * first frame. A Touch message from the player then opens the menu, and moving the player away
 * followed by one frame closes it again. Objects are found back by the "Player" tag or by type, so
 * each fact relies on starting from an empty scene.
 */
using UnityEngine;
using Xunit;

public class DialogueTests {
	/// <summary>
	/// xUnit builds a new instance for every fact, so each one begins from Scene.New with an empty
	/// scene and random seed 1, which keeps the NPC's drawn lines the same from run to run.
	/// </summary>
	public DialogueTests () { Scene.New(); }

	static InGameButton ButtonPrefab () {
		// A prefab rather than a scene object; the facts below expect one InGameButton per menu
		// entry under dialogueTree, each with these two texts as children.
		InGameButton button = Host.Prefab("button").AddComponent<InGameButton>();
		button.txtLabel = Scene.Child<TextMesh>(button, "label");
		button.txtKeyNum = Scene.Child<TextMesh>(button, "keyNum");
		return button;
	}

	// The children that Kiosk and NPCPerson look up by name.
	static void Menu (Component owner) {
		// Response and Tree find these children by these exact names, so renaming one makes
		// FindChild return null and the facts throw.
		Scene.Child<Transform>(owner, "dialogueTree");
		Scene.Child<Transform>(owner, "topButtoNode");
		Scene.Child<TextMesh>(owner, "txtResponse");
	}

	static GameObject Loot<T> (string name) where T : Component {
		// The Rigidbody is needed because the kiosk fact reads the velocity of the spawned copy,
		// and the Collider goes with it.
		GameObject loot = Host.Prefab(name);
		loot.AddComponent<T>();
		loot.AddComponent<Rigidbody>();
		loot.AddComponent<Collider>();
		return loot;
	}

	static string Response (Component owner) { return owner.transform.FindChild("txtResponse").GetComponent<TextMesh>().text; }
	static Transform Tree (Component owner) { return owner.transform.FindChild("dialogueTree"); }

	/// <summary>
	/// Builds a kiosk two units ahead of the player whose itemLabels, costs and items match by
	/// index, so Pie costs 5 and Coat costs 50. The player gets a Wallet holding money, one 0.1 s
	/// frame runs, and only after that frame does the player's Touch open the menu.
	/// </summary>
	static Kiosk Shop (int money) {
		Kiosk kiosk = Scene.Add<Kiosk>("Kiosk", new Vector3(0, 0, 2));
		kiosk.gameObject.AddComponent<Collider>();
		Menu(kiosk);
		kiosk.spawnPoint = Scene.Child<Transform>(kiosk, "spawn");
		kiosk.inWorldButton = ButtonPrefab();
		kiosk.itemLabels = new string[] { "Pie", "Coat" };
		kiosk.costs = new int[] { 5, 50 };
		kiosk.items = new GameObject[] { Loot<Food>("Pie"), Loot<Clothing>("Coat") };
		WorldTouch player = Scene.Player();
		player.gameObject.AddComponent<Wallet>().money = money;
		Host.Frame(Scene.Step);
		kiosk.gameObject.SendMessage("Touch", player.gameObject);
		return kiosk;
	}

	[Fact]
	public void KioskSellsFromNumberedButtonsOnceASecond () {
		// With 20 in the wallet, both entries are listed as "label ... $ cost", numbered from 1 in
		// array order.
		Kiosk kiosk = Shop(20);
		Wallet wallet = GameObject.FindGameObjectWithTag("Player").GetComponent<Wallet>();
		Assert.True(Tree(kiosk).gameObject.activeSelf);
		string buttons = "";
		// The loop assumes every child of dialogueTree carries an InGameButton; any other child
		// makes GetComponent return null and the loop throw.
		foreach (Transform child in Tree(kiosk)) {
			InGameButton button = child.GetComponent<InGameButton>();
			buttons += button.keyNum + ") " + button.txtLabel.text + "; ";
		}
		Assert.Equal("1) Pie ... $ 5; 2) Coat ... $ 50; ", buttons);

		// Half a second is five frames with Alpha1 held, yet only one Pie is bought (20 − 5 = 15),
		// and it appears at spawnPoint already moving.
		Scene.Run(0.5f, KeyCode.Alpha1);
		Assert.Equal(15, wallet.money);
		Assert.Equal("Thank you for your purchase. :)", Response(kiosk));
		Food pie = (Food)Object.FindObjectOfType(typeof(Food));
		Assert.Equal(kiosk.spawnPoint.position, pie.transform.position);
		Assert.NotEqual(Vector3.zero, pie.rigidbody.velocity);
		// Eight more held frames, 1.3 s in all, buy exactly one more Pie: 15 − 5 = 10.
		Scene.Run(0.8f, KeyCode.Alpha1);
		Assert.Equal(10, wallet.money);
	}

	[Fact]
	public void KioskRefusesWhatMoneyCannotCoverAndClosesAtADistance () {
		Kiosk kiosk = Shop(20);
		// Coat costs 50 against 20, so three frames of Alpha2 give the refusal line, keep the
		// money at 20 and spawn no Clothing.
		Scene.Run(0.3f, KeyCode.Alpha2);
		Assert.Equal("Rack off, you bum!", Response(kiosk));
		Assert.Equal(20, GameObject.FindGameObjectWithTag("Player").GetComponent<Wallet>().money);
		Assert.True(Object.FindObjectOfType(typeof(Clothing)) == null);

		// At z = 10 the player is eight units from the kiosk at z = 2, and one frame later the
		// dialogue tree is hidden.
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(0, 0, 10);
		Host.Frame(Scene.Step);
		Assert.False(Tree(kiosk).gameObject.activeSelf);
	}

	/// <summary>
	/// Sets up a player, a CarController with peopleFrequency 0, one PersonLinesRef holding a
	/// single line per category, and an NPCPerson one unit ahead. With helloChance, foodChance and
	/// begChance at 1 and clothingChance at 0, the first person fact expects the positive hello,
	/// food and beg lines and the negative clothing line. jobNeg is the only job line supplied.
	/// </summary>
	static NPCPerson Person () {
		Scene.Player();
		Scene.Add<CarController>("CarController", Vector3.zero).peopleFrequency = 0;
		PersonLinesRef lines = Scene.Add<PersonLinesRef>("Lines", Vector3.zero);
		lines.helloPos = new string[] { "hi" };
		lines.foodPos = new string[] { "eat" };
		lines.foodNeg = new string[] { "no food" };
		lines.clothingNeg = new string[] { "no coat" };
		lines.begPos = new string[] { "coin" };
		lines.jobNeg = new string[] { "no job" };
		lines.food = new GameObject[] { Loot<Food>("Pie") };
		lines.clothing = new GameObject[] { Loot<Clothing>("Coat") };
		// Two distinct clip objects, so Assert.Same can tell which one the NPC's AudioSource is
		// playing.
		lines.sndResponsePos = new AudioClip();
		lines.sndResponseNeg = new AudioClip();
		NPCPerson npc = Scene.Add<NPCPerson>("Person", new Vector3(0, 0, 1));
		Menu(npc);
		npc.inWorldButton = ButtonPrefab();
		npc.dropSpot = Scene.Child<Transform>(npc, "drop");
		npc.helloChance = 1;
		npc.foodChance = 1;
		npc.clothingChance = 0;
		npc.begChance = 1;
		return npc;
	}

	[Fact]
	public void PersonTalksGivesOnceAndWalksOnWithFreshRefusals () {
		NPCPerson npc = Person();
		PersonMoveNode node = Scene.Add<PersonMoveNode>("Node", new Vector3(0, 0, 20));
		node.adjacent = new PersonMoveNode[] { node };
		PersonMove walk = npc.GetComponent<PersonMove>();
		walk.node = node;
		Host.Frame(Scene.Step);
		// After one frame the NPC has drawn its five reactions in menu order, and with a node set
		// it is walking.
		Assert.Equal(new string[] { "hi", "eat", "no coat", "coin", "no job" }, npc.npcReactions);
		Assert.True(walk.moving);

		npc.gameObject.SendMessage("Touch", GameObject.FindGameObjectWithTag("Player"));
		Assert.False(walk.moving);
		// Three frames of Alpha2 pick the second entry, the food one. The NPC answers "eat", plays
		// the positive clip and drops exactly one Food at dropSpot.
		Scene.Run(0.3f, KeyCode.Alpha2);
		Assert.Equal("eat", Response(npc));
		Assert.Same(PersonLines().sndResponsePos, npc.audio.clip);
		Assert.True(npc.audio.isPlaying);
		Assert.Single(Object.FindObjectsOfType(typeof(Food)));
		Assert.Equal(npc.dropSpot.position, ((Food)Object.FindObjectOfType(typeof(Food))).transform.position);

		// A single frame of Alpha3 picks the clothing entry, which is answered with the negative
		// line and clip, and no Clothing appears.
		Scene.Run(0.1f, KeyCode.Alpha3);
		Assert.Equal("no coat", Response(npc));
		Assert.Same(PersonLines().sndResponseNeg, npc.audio.clip);
		Assert.True(Object.FindObjectOfType(typeof(Clothing)) == null);

		// Moving away closes the menu and resumes walking, and the food entry, already given once,
		// now reads "no food".
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(0, 0, -10);
		Host.Frame(Scene.Step);
		Assert.False(Tree(npc).gameObject.activeSelf);
		Assert.True(walk.moving);
		Assert.Equal("no food", npc.npcReactions[1]);
	}

	[Fact]
	public void PersonWithLinesFromTheInspectorKeepsThemAndGivesNothing () {
		// Reactions set before the first frame are kept. Alpha2 shows "here" and drops no Food,
		// leaving clears the response text, and npcReactions are unchanged.
		NPCPerson npc = Person();
		npc.playerActions = new string[] { "Hi", "Food?" };
		npc.npcReactions = new string[] { "hello", "here" };
		Host.Frame(Scene.Step);
		npc.gameObject.SendMessage("Touch", GameObject.FindGameObjectWithTag("Player"));
		Scene.Run(0.3f, KeyCode.Alpha2);
		Assert.Equal("here", Response(npc));
		Assert.True(Object.FindObjectOfType(typeof(Food)) == null);

		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(0, 0, -10);
		Host.Frame(Scene.Step);
		Assert.Equal("", Response(npc));
		Assert.Equal(new string[] { "hello", "here" }, npc.npcReactions);
	}

	/// <summary>
	/// Finds the single PersonLinesRef that Person creates.
	/// </summary>
	static PersonLinesRef PersonLines () { return (PersonLinesRef)Object.FindObjectOfType(typeof(PersonLinesRef)); }

	[Fact]
	public void PersonWithoutANodeTakesTheFirstNodeItWalksInto () {
		// With no node assigned the NPC stays still after its first frame. An OnTriggerEnter
		// carrying the node's new Collider makes that node its target, and ten frames bring it
		// more than half a unit closer.
		NPCPerson npc = Person();
		PersonMoveNode node = Scene.Add<PersonMoveNode>("Node", new Vector3(0, 0, 20));
		node.adjacent = new PersonMoveNode[] { node };
		Host.Frame(Scene.Step);
		PersonMove walk = npc.GetComponent<PersonMove>();
		Assert.False(walk.moving);

		npc.gameObject.SendMessage("OnTriggerEnter", node.gameObject.AddComponent<Collider>());
		Assert.Same(node, walk.node);
		float before = Vector3.Distance(npc.transform.position, node.transform.position);
		Scene.Run(1);
		Assert.True(Vector3.Distance(npc.transform.position, node.transform.position) < before - 0.5f);
	}

	[Fact]
	public void ButtonIsPressedByItsDigitOrATouchUntilTheKeyIsReleased () {
		// A bare button with keyNum 3 whose owner is a Recorder; after one frame its key text
		// reads "3)".
		WorldTouch player = Scene.Player();
		Recorder owner = Scene.Add<Recorder>("Owner", Vector3.zero);
		InGameButton button = Scene.Add<InGameButton>("Button", Vector3.zero);
		button.txtKeyNum = Scene.Child<TextMesh>(button, "keyNum");
		button.keyNum = 3;
		button.owner = owner.gameObject;
		Host.Frame(Scene.Step);
		Assert.Equal("3)", button.txtKeyNum.text);

		// One frame with Alpha3 scales the button to 0.85 and passes it to the owner's
		// DialogueAction, and the next frame without the key restores scale 1.
		Host.Frame(Scene.Step, KeyCode.Alpha3);
		Assert.Equal(Vector3.one * 0.85f, button.transform.localScale);
		Assert.Same(button, owner.lastButton);
		Host.Frame(Scene.Step);
		Assert.Equal(Vector3.one, button.transform.localScale);

		// After a Touch the button stays pressed for two frames of held Mouse0 and springs back
		// within two frames of release. By the end the owner has counted 3 messages.
		button.gameObject.SendMessage("Touch", player.gameObject);
		Scene.Run(0.2f, KeyCode.Mouse0);
		Assert.Equal(Vector3.one * 0.85f, button.transform.localScale);
		Scene.Run(0.2f);
		Assert.Equal(Vector3.one, button.transform.localScale);
		Assert.Equal(3, owner.heard);
	}
}
