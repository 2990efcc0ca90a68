/*
 * A pedestrian the player can talk to. Start draws five reactions and their success flags from the
 * scene's PersonLinesRef, unless playerActions were filled in the inspector. It then picks
 * matching sounds and builds one numbered button per action. Touch opens the dialogue tree and
 * stops PersonMove. DialogueAction shows the reaction, plays its sound and, after a positive food,
 * clothing or beg answer, drops one random gift at dropSpot. Moving beyond minTalkDistance closes
 * the tree, resumes walking and redraws the refusals.
 */
using UnityEngine;

[RequireComponent(typeof(PersonMove))]
[RequireComponent(typeof(AudioSource))]
public class NPCPerson : Interactable {

	public Transform dialogueTree;
	public Transform topButtonNode;
	public InGameButton inWorldButton;
	public TextMesh txtResponse;
	public bool randomiseChances;
	public Transform dropSpot;
	public string firstName = "Freddy";
	public string lastName = "Bloggs";
	public float minTalkDistance = 3.5f;
	public float helloChance = 0.5f;
	public float foodChance = 0.3f;
	public float clothingChance = 0.2f;
	public float begChance = 0.4f;

	public string[] playerActions;
	public string[] npcReactions;
	public AudioClip[] npcSounds;

	GameObject lastToucher;
	PersonMove personMove;
	AudioSource audioSource;
	PersonLinesRef scriptMaster;

	/// <summary>
	/// Holds one flag per reaction in ScriptSync's order: hello, food, clothing, beg, job. A true
	/// flag means the reaction is a positive line.
	/// </summary>
	bool[] responseResults;

	void Start () {
		scriptMaster = FindObjectOfType(typeof(PersonLinesRef)) as PersonLinesRef;
		personMove = GetComponent<PersonMove>();
		audioSource = GetComponent<AudioSource>();

		// Replaces each inspector chance with a uniform value in 0..1 before ScriptSync reads
		// them.
		if (randomiseChances) {
			helloChance = Random.value;
			foodChance = Random.value;
			clothingChance = Random.value;
			begChance = Random.value;
		}

		// ScriptSync must run before SoundAssignment, because SoundAssignment sizes npcSounds from
		// the responseResults that ScriptSync fills. Without a PersonLinesRef, neither one changes
		// the arrays.
		if (playerActions.Length == 0) {
			ScriptSync();
			SoundAssignment();
		}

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

		// Buttons need a button prefab and equal action and reaction counts. Because keyNum is
		// one-based, button k shows reaction k-1; the buttons stack downward 0.15 units apart.
		if (dialogueTree != null && playerActions.Length == npcReactions.Length && inWorldButton != null) {
			DORVILIAUtils.Activate(dialogueTree, true);
			for (int i = 0; i < playerActions.Length; i ++) {
				Vector3 offset = new Vector3(0, -0.15f * i, 0);
				InGameButton button = Instantiate(inWorldButton, topButtonNode.position + offset, topButtonNode.rotation) as InGameButton;
				button.txtLabel.text = playerActions[i];
				button.responseText = npcReactions[i];
				button.owner = gameObject;
				button.keyNum = i + 1;
				button.transform.parent = dialogueTree;
			}
			DORVILIAUtils.Activate(dialogueTree, false);
		}
	} // Start

	void Update () {
		// Closing on distance also restarts walking and runs PostConvoCleanup. If the toucher is
		// gone, the tree is only deactivated.
		if (dialogueTree != null && lastToucher != null) {
			if (dialogueTree.gameObject.activeSelf && Vector3.Distance(transform.position, lastToucher.transform.position) > minTalkDistance) {
				DORVILIAUtils.Activate(dialogueTree, false);
				personMove.moving = true;
				PostConvoCleanup();
			}
		} else if (lastToucher == null) {
			DORVILIAUtils.Activate(dialogueTree, false);
		}
	} // Update

	public void Touch (GameObject toucher) {
		Debug.Log(name + " got touched!");
		if (dialogueTree != null) {
			DORVILIAUtils.Activate(dialogueTree, true);
		}
		lastToucher = toucher;
		// The person stands still until Update sees the toucher leave and sets moving back to
		// true.
		personMove.moving = false;
	}

	public void DialogueAction (InGameButton button) {
		if (txtResponse != null) {
			int i = button.keyNum - 1;
			txtResponse.text = npcReactions[i];
			// A reaction with no clip at its index plays no sound.
			if (npcSounds.Length > i) {
				audioSource.clip = npcSounds[i];
				audioSource.Play();
			}

			// Gifts need scriptMaster and the results ScriptSync drew, so a person with lines
			// from the inspector gives none.
			if (scriptMaster != null && dropSpot != null && responseResults != null) {
				Quaternion rot = Random.rotation;

				// Keys 2, 3 and 4 map to food, clothing and currency prefabs. Clearing the flag
				// makes each gift drop once, and PostConvoCleanup later swaps that reaction for a
				// refusal.
				if (button.keyNum == 2 && responseResults[1] == true) {
					Instantiate(DORVILIAUtils.RandomChoice(scriptMaster.food), dropSpot.position, rot);
					responseResults[1] = false;
				}
				if (button.keyNum == 3 && responseResults[2] == true) {
					Instantiate(DORVILIAUtils.RandomChoice(scriptMaster.clothing), dropSpot.position, rot);
					responseResults[2] = false;
				}
				if (button.keyNum == 4 && responseResults[3] == true) {
					Instantiate(DORVILIAUtils.RandomChoice(scriptMaster.currency), dropSpot.position, rot);
					responseResults[3] = false;
				}
			}
		}
	} // DialogueAction

	void OnTriggerEnter (Collider other) {
		Debug.Log("Person NPC entered trigger");
		// Only a node met while personMove.node is unset gets adopted; later nodes are ignored.
		PersonMoveNode node = other.gameObject.GetComponent<PersonMoveNode>();
		if (node != null && personMove.node == null) {
			personMove.SetNode(node);
		}
	}

	void ScriptSync () {
		if (scriptMaster != null) {
			// The size of five matches the five fixed actions, and the job entry always gets a
			// refusal.
			playerActions = new string[5];
			npcReactions = new string[5];
			npcSounds = new AudioClip[5];
			responseResults = new bool[5];
			playerActions[0] = "Say 'Hi'";
			playerActions[1] = "Ask for food.'";
			playerActions[2] = "Ask for clothing.";
			playerActions[3] = "Beg.";
			playerActions[4] = "Ask for a job.";
			// Example: with helloChance 0.5, a draw of 0.3 gives a positive greeting and a draw of
			// 0.7 gives a negative one.
			if (Random.value <= helloChance) {
				npcReactions[0] = DORVILIAUtils.RandomChoice(scriptMaster.helloPos);
				responseResults[0] = true;
			} else {
				responseResults[0] = false;
				npcReactions[0] = DORVILIAUtils.RandomChoice(scriptMaster.helloNeg);
			}

			if (Random.value <= foodChance) {
				responseResults[1] = true;
				npcReactions[1] = DORVILIAUtils.RandomChoice(scriptMaster.foodPos);
			} else {
				responseResults[1] = false;
				npcReactions[1] = DORVILIAUtils.RandomChoice(scriptMaster.foodNeg);
			}

			if (Random.value <= clothingChance) {
				responseResults[2] = true;
				npcReactions[2] = DORVILIAUtils.RandomChoice(scriptMaster.clothingPos);
			} else {
				responseResults[2] = false;
				npcReactions[2] = DORVILIAUtils.RandomChoice(scriptMaster.clothingNeg);
			}

			if (Random.value <= begChance) {
				responseResults[3] = true;
				npcReactions[3] = DORVILIAUtils.RandomChoice(scriptMaster.begPos);
			} else {
				responseResults[3] = false;
				npcReactions[3] = DORVILIAUtils.RandomChoice(scriptMaster.begNeg);
			}

			responseResults[4] = false;
			npcReactions[4] = DORVILIAUtils.RandomChoice(scriptMaster.jobNeg);
		}
	} // ScriptSync

	void PostConvoCleanup () {
		// Without lines from ScriptSync there are no results, and the inspector's lines stay.
		for (int i = 0; responseResults != null && i < responseResults.Length; i ++) {
			// Hello and job entries (indices 0 and 4) stay as they are; only the food, clothing
			// and beg refusals get a fresh line.
			if (responseResults[i] == false) {
				if (i == 1) {
					npcReactions[1] = DORVILIAUtils.RandomChoice(scriptMaster.foodNeg);
				}
				if (i == 2) {
					npcReactions[2] = DORVILIAUtils.RandomChoice(scriptMaster.clothingNeg);
				}
				if (i == 3) {
					npcReactions[3] = DORVILIAUtils.RandomChoice(scriptMaster.begNeg);
				}
			}
		} // cycle

		if (txtResponse != null) {
			txtResponse.text = string.Empty;
		}
	} // PostConvoCleanup

	void SoundAssignment () {
		if (scriptMaster != null && scriptMaster.sndResponseNeg != null && scriptMaster.sndResponsePos != null) {
			// Positive reactions get sndResponsePos and the rest get sndResponseNeg, one clip per
			// flag.
			npcSounds = new AudioClip[responseResults.Length];
			for (int i = 0; i < responseResults.Length; i ++) {
				Debug.Log("SoundAssignment " + i);
				if (responseResults[i] == true) {
					npcSounds[i] = scriptMaster.sndResponsePos;
				} else {
					npcSounds[i] = scriptMaster.sndResponseNeg;
				}
			}
		}
	} // SoundAssignment

} // NPCPerson
