/*
 * Walks from scene 0 through Start to Title, allowing up to 600 frames for Title to load, then
 * checks that New Game loads W01L01 with the wizard placed on the checkpoint.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void SplashHandsOverToTheTitleWhereNewGameEntersTheFirstLevel()
	{
		Load(0);
		Frames(110);
		Assert.Equal("Start", Application.loadedLevelName);
		for (int frame = 0; frame < 600 && Application.loadedLevelName != "Title"; frame++) Engine.RunFrame();
		Assert.Equal("Title", Application.loadedLevelName);
		Engine.RunFrame();
		Assert.Equal("New Game", Label("GameButton").text);

		Find<SessionStartPanelHandler>().GameButton();
		Engine.RunFrame();
		Engine.RunFrame();
		Assert.Equal("W01L01", Application.loadedLevelName);
		Assert.Equal(GameObject.Find("Checkpoint").transform.position, Wizard.transform.position);
	}
}
