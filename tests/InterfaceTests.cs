using UnityEngine;
using Xunit;

public class InterfaceTests : GameTest
{
	[Fact]
	public void TitleOffersNewGameThenContinueAndLeadsToCredits()
	{
		Play("Title");
		Frames(60);
		Assert.Equal("New Game", Label("GameButton").text);
		Assert.Equal(Vector3.zero, GameObject.Find("SessionStartPanel").transform.position);
		Find<SessionStartPanelHandler>().CreditsButton();
		Frames(1);
		Find<CreditsPanelHandler>().Back();
		Frames(1);
		Find<SessionStartPanelHandler>().GameButton();
		Frames(1);
		Assert.Equal("W01L01", Application.loadedLevelName);

		Load("Title");
		Frames(60);
		Assert.Equal("Continue", Label("GameButton").text);
		Assert.Equal(-600f, GameObject.Find("SessionStartPanel").transform.position.y);
		Find<SessionStartPanelHandler>().GameButton();
		Frames(1);
		Assert.Equal("Town", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTheWizardShowsThePanelAndHidesTheControls()
	{
		Play("W01L01");
		Frames(1, "Escape");
		Frames(40, "MoveRight");
		Assert.True(PixelData.paused);
		Assert.Equal(0f, Position.x);
		Assert.Equal(Vector3.zero, GameObject.Find("PausePanel").transform.localPosition);
		Assert.Equal(0f, GameObject.Find("Controls").GetComponent<UIPanel>().alpha);
		Find<PausePanelHandler>().Resume();
		Frames(40);
		Assert.Equal(800f, GameObject.Find("PausePanel").transform.localPosition.y);
		Assert.Equal(1f, GameObject.Find("Controls").GetComponent<UIPanel>().alpha);
		Frames(1, "Pause");
		Assert.True(PixelData.paused);
		Frames(1);
		Frames(1, "Pause");
		Assert.False(PixelData.paused);
	}

	[Fact]
	public void PauseMenuMutesResizesControlsAndLeavesForTheShopOrTown()
	{
		Play("W01L01");
		var menu = Find<PausePanelHandler>();
		menu.MuteAudio();
		Frames(1);
		Assert.True(PixelData.muteAudio);
		Assert.Equal(UIButtonColor.State.Disabled, menu.muteAudioButton.state);
		Assert.Equal(menu.muteAudioButton.disabledColor, menu.muteAudioLabel.color);
		menu.ChangeButtons();
		Assert.Equal(0.5f, GameObject.Find("ControlsPanel").transform.localScale.x);
		Load("W01L01");
		Frames(1);
		Assert.Equal(0.5f, GameObject.Find("ControlsPanel").transform.localScale.x);
		Assert.Equal(0.5f, GameObject.Find("PauseButton").transform.localScale.x);
		Find<PausePanelHandler>().ChangeButtons();
		Assert.Equal(0, PlayerPrefs.GetInt("tablet"));

		Find<PausePanelHandler>().ChartboostMoreApps();
		Assert.Contains("more apps", log.ToString());
		Find<PausePanelHandler>().LoadStore();
		Frames(20);
		Assert.Equal("W01L01", Application.loadedLevelName);
		Frames(15);
		Assert.Equal("Shop", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("levelBeforeShop"));

		Load("W01L01");
		PixelData.paused = true;
		Find<PausePanelHandler>().LoadTown();
		Frames(35);
		Assert.Equal("Town", Application.loadedLevelName);
		Assert.False(PixelData.paused);
	}

	[Fact]
	public void StatsFollowTheGameAndControlsFadeWhileIdle()
	{
		Play("W01L01");
		PixelData.deaths = 4;
		PixelData.coins = 9;
		Frames(1, "Jump");
		Assert.Equal("4", Label("Deaths").text);
		Assert.Equal("9", Label("Coins").text);
		Assert.Equal(1f, GameObject.Find("ControlsPanel").GetComponent<UIPanel>().alpha);
		Frames(15);
		Assert.Equal(0.75f, GameObject.Find("ControlsPanel").GetComponent<UIPanel>().alpha, 2);
		Frames(30);
		Assert.Equal(0.5f, GameObject.Find("ControlsPanel").GetComponent<UIPanel>().alpha);
	}

	[Fact]
	public void DialogueShowsWhileTheWizardIsInItsTriggerAndOneAtATime()
	{
		Play("Town");
		Place(-2f, 0.5f);
		Frames(70);
		Assert.Equal("Welcome to the town!", Label("SpeechBubble").text);
		Assert.Equal(1f, Label("SpeechBubble").color.a);
		Dialogue.Instance.Show("Other", null);
		Assert.Equal("Welcome to the town!", Label("SpeechBubble").text);
		Place(0f, 0.5f);
		Frames(70);
		Assert.Equal(0f, Label("SpeechBubble").color.a);
		Place(-6f, 0.5f);
		Frames(2);
		Assert.Equal("Welcome, young wizard! Go through the first door to begin.", Label("SpeechBubble").text);
	}

	[Fact]
	public void OldManStandsAtTheFurthestUnlockedPlaceWithItsLine()
	{
		Load(0);
		PlayerPrefs.SetInt("UnlockedLevel_11", 1);
		PlayerPrefs.SetInt("UnlockedLevel_21", 1);
		Load("Town");
		Assert.Equal(GameObject.Find("OldManSpot2").transform.position, GameObject.Find("OldMan").transform.position);
		Assert.Equal("OldManBegins_3", GameObject.Find("OldMan").GetComponent<DialogueStarter>().Key);
		PlayerPrefs.SetInt("BeatFinalBoss", 1);
		Load("Town");
		Assert.Equal("OldManBegins_6", GameObject.Find("OldMan").GetComponent<DialogueStarter>().Key);
	}

	[Fact]
	public void ShopModalShowsOnceOnTheLevelSelectPastFiftyCoins()
	{
		Load(0);
		PlayerPrefs.SetInt("Coins", 51);
		Load("Town");
		Frames(70);
		Assert.Equal(0f, Label("ShopModal").color.a);
		Load("LevelSelect");
		Frames(70);
		Assert.Equal(1f, Label("ShopModal").color.a);
		Assert.Equal(1, PlayerPrefs.GetInt("DisplayedShopModal"));
		Dialogue.Instance.Hide();
		Frames(70);
		Assert.Equal(0f, Label("ShopModal").color.a);
	}

	[Fact]
	public void CreditsTypeTheirTextAfterTwoSeconds()
	{
		Play("Credits");
		Frames(119);
		Assert.Equal("", Label("CreditsText").text);
		Frames(30);
		Assert.InRange(Label("CreditsText").text.Length, 7, 10);
		Frames(120);
		Assert.Equal("Thanks for playing Pixel Wizard!", Label("CreditsText").text);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void WebPlayerPanelsShowOnlyOnTheWebPlayer(bool webPlayer)
	{
		Load(0);
		Application.isWebPlayer = webPlayer;
		Load("Title");
		Engine.RunFrame();
		Assert.Equal(webPlayer ? 1f : 0f, GameObject.Find("WebPlayerPanel").GetComponent<UIPanel>().alpha);
		Assert.Equal(webPlayer, GameObject.Find("AppStore").GetComponent<UIButton>().enabled);
		Find<WebPlayerPanelHandler>().GooglePlay();
		Assert.Contains("OpenURL: http://google.com/", log.ToString());
		Load("Shop");
		Engine.RunFrame();
		Assert.Equal(webPlayer, GameObject.Find("CoinPacks") == null);
	}
}
