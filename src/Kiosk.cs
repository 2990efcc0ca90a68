/*
 * A shop. Start builds one priced in-world button per item label under the dialogue tree. Touch
 * opens the tree and remembers the toucher. A button press calls DialogueAction, which charges the
 * toucher's Wallet and flings the matching item prefab out of spawnPoint. Moving beyond
 * minTalkDistance closes the tree, and a one-second clock limits how often purchases can happen.
 */
using UnityEngine;

public class Kiosk : Interactable {

	public string title;
	public string[] itemLabels;
	public int[] costs;
	public GameObject[] items;
	public Transform spawnPoint;
	public Transform dialogueTree;
	public Transform topButtonNode;
	public float throwForce = 15f;
	public float minTalkDistance = 3.5f;

	public InGameButton inWorldButton;
	public TextMesh txtResponse;

	GameObject lastToucher;

	RandomSpawner spawner;
	float spawnClock;

	void Start () {
		spawner = GetComponent<RandomSpawner>();

		if (itemName == string.Empty) {
			itemName = name;
		}

		if (dialogueTree == null) {
			dialogueTree = transform.FindChild("dialogueTree");
		}

		if (topButtonNode == null) {
			topButtonNode = transform.FindChild("topButtoNode");
		}

		if (txtResponse == null) {
			txtResponse = transform.FindChild("txtResponse").GetComponent<TextMesh>();
		}

		ScriptSync();

		// Buttons are built only when every label has a cost. The tree is activated for the build
		// and deactivated after it.
		if (itemLabels.Length == costs.Length) {
			DORVILIAUtils.Activate(dialogueTree, true);
			for (int i = 0; i < itemLabels.Length; i ++) {
				// Each button sits 0.15 units below the previous one, so the third (i = 2) is 0.3
				// below topButtonNode.
				Vector3 offset = new Vector3(0, -0.15f * i, 0);
				InGameButton button = Instantiate(inWorldButton, topButtonNode.position + offset, topButtonNode.rotation) as InGameButton;
				// keyNum is one-based; DialogueAction subtracts one from it to index costs and
				// items.
				button.keyNum = i + 1;
				button.txtLabel.text = itemLabels[i] + " ... $ " + costs[i];
				button.transform.parent = dialogueTree;
				button.owner = gameObject;
			}
			DORVILIAUtils.Activate(dialogueTree, false);
		}
	}
	
	void Update () {
		if (dialogueTree != null && dialogueTree.gameObject.activeSelf && lastToucher != null) {
			if (Vector3.Distance(transform.position, lastToucher.transform.position) > minTalkDistance) {
				DORVILIAUtils.Activate(dialogueTree, false);
			}
		}

		if (spawnClock > 0) {
			spawnClock -= Time.deltaTime;
		} else {
			spawnClock = 0;
		}
	} // Update

	public void DialogueAction (InGameButton button) {
		if (txtResponse != null && lastToucher != null) {
			Wallet wallet = lastToucher.GetComponent<Wallet>();
			if (wallet != null && spawnClock <= 0) {
				int index = button.keyNum - 1;
				// A purchase that leaves exactly zero money still goes through, so money 10 with
				// cost 10 passes.
				if (wallet.money - costs[index] >= 0) {
					wallet.money -= costs[index];

					spawnClock = 1;
					// The x and y jitter is drawn from ±2×throwForce and is added to a forward
					// push of throwForce.
					Vector3 flingForce = new Vector3(Random.Range(-throwForce*2, throwForce*2), Random.Range(-throwForce*2, throwForce*2), 0);
					Quaternion rot = Random.rotation;
					GameObject loot = Instantiate(items[index], spawnPoint.position, rot) as GameObject;
					loot.rigidbody.AddForce(transform.forward * throwForce + flingForce);
					// The loot ignores the kiosk's collider, so the body it spawns from does not
					// block it.
					Physics.IgnoreCollision(loot.collider, collider);

					txtResponse.text = "Thank you for your purchase. :)";
				} else {
					txtResponse.text = "Rack off, you bum!";
				}
			}
		}
	} // DialogueAction

	public void Touch (GameObject toucher) {
		Debug.Log(name + " got touched!");
		if (dialogueTree != null) {
			DORVILIAUtils.Activate(dialogueTree, true);
		}
		lastToucher = toucher;
	}

	public void ScriptSync () {
		PersonLinesRef scriptMaster = FindObjectOfType(typeof(PersonLinesRef)) as PersonLinesRef;
		if (scriptMaster != null && txtResponse != null) {
			txtResponse.text = DORVILIAUtils.RandomChoice(scriptMaster.storeGreet);
		}
	}
} // Kiosk
