/*
 * Plays the gameplay scene's hint dialog: hints type out letter by letter, Next moves on and Ok
 * closes the dialog. What Ok does to the level's objectives and the saved unlock depends on the
 * current level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HintDialogTests : Play
{
	/// <summary>
	/// Each hint gets two seconds to finish typing; on the last hint Next is hidden, so the tap
	/// fails and the loop ends.
	/// </summary>
	private static void ReadHints()
	{
		do
		{
			Program.Wait(2);
		}
		while (Program.Tap("Next"));
	}

	[Fact]
	public void HintsAreTypedWithNextUntilTheLastThenOk()
	{
		Load(2);
		Text hint = Find("Hint").GetComponent<Text>();
		Assert.Equal("F", hint.text);
		Program.Wait(0.08f);
		Assert.Equal("Fi", hint.text);
		Program.Wait(2);
		Assert.Equal("Find the glowing lights.", hint.text);
		Assert.Null(Find("Ok"));
		Program.Tap("Next");
		// The new hint is still typing, so Next is not shown yet.
		Assert.False(Program.Tap("Next"));
		ReadHints();
		Assert.Equal("Reach the exit.", hint.text);
		Assert.Null(Find("Next"));
		Program.Tap("Ok");
		Assert.Null(Find("HintDialog"));
		Program.Tap("Help");
		Assert.NotNull(Find("HintDialog"));
	}

	[Fact]
	public void OkOnLevelOneClearsItAndUnlocksLevelTwoWithoutGivingControl()
	{
		Load(1);
		Program.Do("tap Play");
		Program.Do("tap Level1");
		Program.Wait(0.1f);
		ReadHints();
		Program.Tap("Ok");
		Assert.Null(Find("HintDialog"));
		Assert.DoesNotContain("Player control on", Log);
		Assert.Contains("Level 1 cleared", Log);
		Load(1);
		Program.Do("tap Play");
		Assert.True(Find("Level2").GetComponent<Button>().interactable);
	}

	[Fact]
	public void OkAfterLevelOneGivesControlAndClearsOnlyOnTheLastObjective()
	{
		GameManager.Instance.CurrentLevel = 2;
		Load(2);
		Find("GameController").GetComponent<LevelManager>().Objectives = 2;
		ReadHints();
		Program.Tap("Ok");
		Assert.Contains("Player control on", Log);
		// With two objectives, the first Ok gives control without clearing the level; the second
		// clears level 2 and unlocks level 3.
		Assert.Equal(1, Preferences.Instance.Level);
		Program.Tap("Help");
		ReadHints();
		Program.Tap("Ok");
		Assert.Equal(3, Preferences.Instance.Level);
	}
}
