/*
 * Checks DORVILIAUtils: level names and best scores kept in PlayerPrefs, set and level parsed from
 * the loaded level's name, random choice from arrays, and activation, position and velocity passed
 * down a transform hierarchy.
 */
using UnityEngine;
using Xunit;

public class UtilsTests {
	public UtilsTests () { Scene.New(); }

	[Fact]
	public void BestScoresComeFromPrefsUnderTheLevelNames () {
		Assert.Equal("SV_2_7", DORVILIAUtils.GetLevelName(2, 7));
		// Keys take the form "SV_set_level". Set 2 totals 5 + 3 = 8, and the overall total of 12 =
		// 5 + 3 + 4 leaves out SV_6_1's 100.
		PlayerPrefs.SetInt("SV_2_7", 5);
		PlayerPrefs.SetInt("SV_2_1", 3);
		PlayerPrefs.SetInt("SV_5_9", 4);
		PlayerPrefs.SetInt("SV_6_1", 100);

		Assert.Equal(5, DORVILIAUtils.GetBestScore("SV_2_7"));
		Assert.Equal(5, DORVILIAUtils.GetBestScore(2, 7));
		Assert.Equal(8, DORVILIAUtils.GetTotalSetScore(2));
		Assert.Equal(12, DORVILIAUtils.GetTotalScore());
	}

	[Fact]
	public void CurrentSetAndLevelAreReadFromTheLoadedLevelsName () {
		Application.levels = new string[] { "SV_3_4", "Menu" };
		Application.LoadLevel("SV_3_4");
		Assert.Equal(3, DORVILIAUtils.GetCurrentSet());
		Assert.Equal(4, DORVILIAUtils.GetCurrentLevel());
		// A loaded name not in that form, "Menu", reads as set 0 and level 0.
		Application.LoadLevel("Menu");
		Assert.Equal(0, DORVILIAUtils.GetCurrentSet());
		Assert.Equal(0, DORVILIAUtils.GetCurrentLevel());
	}

	[Fact]
	public void RandomChoiceTakesAnItemOrNothingFromAnEmptyArray () {
		// A one-item array gives that item, and an empty array gives no item rather than throwing.
		Assert.Equal("a", DORVILIAUtils.RandomChoice(new string[] { "a" }));
		Assert.Equal("", DORVILIAUtils.RandomChoice(new string[0]));
		Assert.Null(DORVILIAUtils.RandomChoice(new GameObject[0]));
	}

	[Fact]
	public void ActivateSwitchesAWholeSubtree () {
		Transform tree = Scene.Tree();
		DORVILIAUtils.Activate(tree);
		Assert.True(Scene.AllActive(tree));
		DORVILIAUtils.Activate(tree, false);
		Assert.False(tree.gameObject.activeSelf || tree.FindChild("leaf").gameObject.activeSelf);
	}

	[Fact]
	public void PositionAndVelocityPropagateDownTheHierarchy () {
		Rigidbody2D root = Scene.Add<Rigidbody2D>("Root", new Vector3(5, 0, 0));
		Rigidbody2D child = Scene.Child<Rigidbody2D>(root, "Child");
		Rigidbody2D grandchild = Scene.Child<Rigidbody2D>(child, "Grandchild");
		// Child and grandchild are moved to x 7 and 9 first, so the root's x 5 must overwrite both
		// levels.
		child.transform.position = new Vector3(7, 0, 0);
		grandchild.transform.position = new Vector3(9, 0, 0);
		DORVILIAUtils.PropagatePosition(root.transform);
		Assert.Equal(root.transform.position, grandchild.transform.position);

		// Both pass over a child without a Rigidbody2D, and all below it.
		Rigidbody2D hidden = Scene.Child<Rigidbody2D>(Scene.Child<Transform>(root, "Bare"), "Hidden");
		hidden.velocity = new Vector2(3, 3);
		root.velocity = new Vector2(1, 2);
		DORVILIAUtils.PropagateVelocity(root);
		Assert.Equal(root.velocity, grandchild.velocity);

		// Stop zeroes every velocity it reaches, while Hidden, under the bare child, keeps (3, 3).
		DORVILIAUtils.PropagateStop(root);
		Assert.Equal(Vector2.zero, child.velocity);
		Assert.Equal(Vector2.zero, grandchild.velocity);
		Assert.Equal(new Vector2(3, 3), hidden.velocity);
	}
}
