/*
 * Checks small widgets (Killable, Billboard, FadeinInfo, the click buttons, TransformLerpButton,
 * PlayRandomSound and ScreenEffect) by sending them OnMouseDown, OnMouseUp, OnMouseEnter and
 * trigger messages directly, then stepping frames. Level loading and quitting are read back
 * through Application's levels, loadedLevelName, loadedLevel and quit fields, which the facts set
 * and reset themselves. Drawing is read back through GUI.drawnRect, drawnTexture and drawnColor.
 */
using UnityEngine;
using Xunit;

public class WidgetTests {
	public WidgetTests () { Scene.New(); }

	[Fact]
	public void DamageSpawnsHitsAndDeathSpawnsWithTheTagThenDestroys () {
		Killable crate = Scene.Add<Killable>("Crate", new Vector3(1, 2, 3));
		crate.gameObject.tag = "Loot";
		crate.healthText = Scene.Add<TextMesh>("healthTxt", Vector3.zero);
		crate.hitFX = Host.Prefab("Hit");
		crate.hitFX.tag = "Hit";
		crate.deathFX = Host.Prefab("Boom");
		crate.deathFX.tag = "Boom";
		crate.deathSpawnList = new GameObject[] { Host.Prefab("Plank") };
		crate.health = 15;
		Host.Frame(Scene.Step);
		// After the first frame the health text reads "10", and later damage is counted from
		// there.
		Assert.Equal("10", crate.healthText.text);

		// Damage spawns the Hit effect at the crate's position: 10 − 4 shows "6", and 6 more
		// empties it.
		crate.Damage(4);
		Assert.Equal(crate.transform.position, GameObject.FindGameObjectWithTag("Hit").transform.position);
		Host.Frame(Scene.Step);
		Assert.Equal("6", crate.healthText.text);
		crate.Damage(6);
		Host.Frame(Scene.Step);
		// One frame after the fatal damage the crate is gone and Boom exists. The only object
		// tagged "Loot" is the spawned Plank, carrying the crate's tag.
		Assert.True(crate == null);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Boom"));
		Assert.Equal("Plank", GameObject.FindGameObjectWithTag("Loot").name);
	}

	[Fact]
	public void BillboardFacesTheCameraOrTurnsAboutYOnly () {
		Camera camera = Scene.Add<Camera>("Main Camera", Vector3.zero);
		camera.gameObject.tag = "MainCamera";
		// A camera pitched 30° and turned 60°. The sign's forward matches the camera's, while the
		// upright one keeps only the 60° yaw: (sin 60°, 0, cos 60°) ≈ (0.866, 0, 0.5).
		camera.transform.rotation = Quaternion.Euler(30, 60, 0);
		Billboard sign = Scene.Add<Billboard>("Sign", new Vector3(0, 0, 5));
		Billboard upright = Scene.Add<Billboard>("Upright", new Vector3(0, 0, 5));
		upright.yRotMode = true;
		Host.Frame(Scene.Step);

		Assert.Equal(0, Vector3.Distance(camera.transform.forward, sign.transform.forward), 4);
		Assert.Equal(0, Vector3.Distance(new Vector3(0.8660254f, 0, 0.5f), upright.transform.forward), 4);
	}

	[Fact]
	public void InfoFadesInWhileThePlayerIsInsideAndOutAfter () {
		FadeinInfo info = Scene.Add<FadeinInfo>("Info", Vector3.zero);
		info.textRenderer = Scene.Child<Renderer>(info, "text");
		Renderer glass = Scene.Child<Renderer>(info, "Translucent glass");
		Collider player = Scene.Add<Collider>("Player", Vector3.zero);
		// A collider tagged "Team0" entering the trigger fades the text to alpha 0.75 and the
		// child named "Translucent glass" to 0.35 within 2 s. After it exits, 5 s bring the text
		// to 0.
		player.gameObject.tag = "Team0";
		Host.Frame(Scene.Step);

		info.gameObject.SendMessage("OnTriggerEnter", player);
		Scene.Run(2);
		Assert.Equal(0.75f, info.textRenderer.material.color.a, 4);
		Assert.Equal(0.35f, glass.material.color.a, 4);
		info.gameObject.SendMessage("OnTriggerExit", player);
		Scene.Run(5);
		Assert.Equal(0, info.textRenderer.material.color.a, 4);
	}

	[Fact]
	public void MouseModeFadesTheRemoteObjectInstead () {
		FadeinInfo info = Scene.Add<FadeinInfo>("Info", Vector3.zero);
		// In mouse mode OnMouseEnter fades remoteFadeinObj to 0.75 instead, and the text renderer
		// keeps alpha 1.
		info.mouseMode = true;
		info.textRenderer = Scene.Child<Renderer>(info, "text");
		Renderer remote = Scene.Add<Renderer>("Remote", Vector3.zero);
		info.remoteFadeinObj = remote.gameObject;
		Host.Frame(Scene.Step);

		info.gameObject.SendMessage("OnMouseEnter");
		Scene.Run(2);
		Assert.Equal(0.75f, remote.material.color.a, 4);
		Assert.Equal(1, info.textRenderer.material.color.a);
	}

	[Fact]
	public void ClicksAndEscapeLoadLevelsOrQuit () {
		Application.levels = new string[] { "SV_1_1", "SV_1_2", "Menu" };
		// From level 0, Next loads index 1, "SV_1_2", and Reload keeps that name. Escape with
		// EscLvlLoader then loads "Menu", index 2, without quitting.
		Application.LoadLevel(0);
		NextLevelButton next = Scene.Add<NextLevelButton>("Next", Vector3.zero);
		ReloadButton reload = Scene.Add<ReloadButton>("Reload", Vector3.zero);
		Scene.Add<EscLvlLoader>("EscLvlLoader", Vector3.zero).levelName = "Menu";
		Host.Frame(Scene.Step);

		next.gameObject.SendMessage("OnMouseDown");
		reload.gameObject.SendMessage("OnMouseDown");
		Assert.Equal("SV_1_2", Application.loadedLevelName);
		Host.Frame(Scene.Step, KeyCode.Escape);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(Application.quit);

		// ExitButton sets quit. After quit is reset, EscapeExiter gets one plain frame before the
		// frame in which Escape is held.
		Scene.Add<ExitButton>("Exit", Vector3.zero).gameObject.SendMessage("OnMouseDown");
		Assert.True(Application.quit);
		Application.quit = false;
		Scene.Add<EscapeExiter>("EscapeExiter", Vector3.zero);
		Host.Frame(Scene.Step);
		Host.Frame(Scene.Step, KeyCode.Escape);
		Assert.True(Application.quit);
	}

	[Fact]
	public void ClicksSendShowHideDestroyAndPlay () {
		// ActionButton sends actionMessage "Ping" to triggetObj, which the Recorder counts once.
		// Show activates the whole tree, KillOnClick plays its clickSound and is gone a frame
		// later, and ClickPlaySound plays its own audio.
		Recorder target = Scene.Add<Recorder>("Target", Vector3.zero);
		ActionButton action = Scene.Add<ActionButton>("Action", Vector3.zero);
		action.triggetObj = target.gameObject;
		action.actionMessage = "Ping";
		ActivateDeactivateButton show = Scene.Add<ActivateDeactivateButton>("Show", Vector3.zero);
		show.target = Scene.Tree().gameObject;
		KillOnClick kill = Scene.Add<KillOnClick>("Kill", Vector3.zero);
		AudioSource sound = kill.clickSound = Scene.Add<AudioSource>("Sound", Vector3.zero);
		ClickPlaySound play = Scene.Add<ClickPlaySound>("Play", Vector3.zero);
		Host.Frame(Scene.Step);

		foreach (Component button in new Component[] { action, show, kill, play }) {
			button.gameObject.SendMessage("OnMouseDown");
		}
		Host.Frame(Scene.Step);
		Assert.Equal(1, target.heard);
		Assert.True(Scene.AllActive(show.target.transform));
		Assert.True(kill == null);
		Assert.True(sound.isPlaying && play.audio.isPlaying);

		// With activate false a click hides both root and leaf.
		show.activate = false;
		show.gameObject.SendMessage("OnMouseDown");
		Assert.False(show.target.activeSelf || show.target.transform.FindChild("leaf").gameObject.activeSelf);
	}

	[Fact]
	public void LerpButtonEasesAfterReleaseForItsTimerAndAPressStopsIt () {
		// With timer 0.25, ten frames after a release carry the subject from 0 to 7 of the way to
		// 8. Another release and one frame reach 7.5, and a press then holds it there for the next
		// frame.
		TransformLerpButton lerp = Scene.Add<TransformLerpButton>("Lerp", Vector3.zero);
		lerp.subject = Scene.Add<Transform>("Subject", Vector3.zero);
		lerp.destination = Scene.Add<Transform>("Destination", new Vector3(8, 0, 0));
		lerp.timer = 0.25f;
		Host.Frame(Scene.Step);

		lerp.gameObject.SendMessage("OnMouseUp");
		Scene.Run(1);
		Assert.Equal(7, lerp.subject.position.x, 4);
		lerp.gameObject.SendMessage("OnMouseUp");
		Host.Frame(Scene.Step);
		Assert.Equal(7.5f, lerp.subject.position.x, 4);
		lerp.gameObject.SendMessage("OnMouseDown");
		Host.Frame(Scene.Step);
		Assert.Equal(7.5f, lerp.subject.position.x, 4);
	}

	[Fact]
	public void RandomSoundPlaysOnSpawnAndSkipsEmptySlots () {
		// One clip is assigned and played on the first frame; an array whose only slot is null
		// plays nothing.
		PlayRandomSound sound = Scene.Add<PlayRandomSound>("Sound", Vector3.zero);
		sound.gameObject.AddComponent<AudioSource>();
		sound.sounds = new AudioClip[] { new AudioClip() };
		PlayRandomSound silent = Scene.Add<PlayRandomSound>("Silent", Vector3.zero);
		silent.gameObject.AddComponent<AudioSource>();
		silent.sounds = new AudioClip[1];
		Host.Frame(Scene.Step);

		Assert.Same(sound.sounds[0], sound.audio.clip);
		Assert.True(sound.audio.isPlaying);
		Assert.False(silent.audio.isPlaying);
	}

	[Fact]
	public void OverlayIsDrawnOverTheWholeScreenTintedByStrength () {
		// The overlay covers the full screen with tex tinted by strength, and GUI.color is left
		// white afterwards.
		ScreenEffect overlay = Scene.Add<ScreenEffect>("Overlay", Vector3.zero);
		overlay.tex = new Texture();
		overlay.strength = new Color(1, 0, 0, 0.5f);
		Host.Frame(Scene.Step);

		Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), GUI.drawnRect);
		Assert.Same(overlay.tex, GUI.drawnTexture);
		Assert.Equal(overlay.strength, GUI.drawnColor);
		Assert.Equal(Color.white, GUI.color);
	}
}
