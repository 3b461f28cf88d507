/*
 * Covers the shop, the music player, interstitial ads and analytics, checked through the UI
 * labels, PixelData, PlayerPrefs and log text. OpenShop writes the coin count to PlayerPrefs and
 * reloads PixelData so the value is read. It then loads the Shop scene and runs two frames so the
 * UI is built before the handler is returned.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	static ShopHandler OpenShop(int coins)
	{
		Load(0);
		PlayerPrefs.SetInt("Coins", coins);
		PixelData.LoadData();
		Load("Shop");
		Frames(2);
		return Find<ShopHandler>();
	}

	[Fact]
	public void BuysOrSelectsWizardsAndReturnsWithTheChoice()
	{
		ShopHandler shop = OpenShop(150);
		Assert.Equal("150", Label("Coins").text);
		Assert.Equal("Select", Label("RedWizardButton").text);
		Assert.Equal("Buy", Label("BlueWizardButton").text);
		// With 150 coins the owned red wizard shows Select and the blue one Buy; centring on
		// another wizard changes the info text.
		Assert.Equal("The red wizard: where every wizard starts.", Label("Info").text);
		shop.centerOnChild.CenterOn(GameObject.Find("GoldWizard").transform);
		Frames(1);
		Assert.Equal("The gold wizard: the richest of them all.", Label("Info").text);

		// The gold wizard is unaffordable, so coins stay at 150; the blue one costs 100 and
		// becomes selected as index 1.
		shop.BuyWizard3();
		Assert.Equal(150, PixelData.coins);
		shop.BuyWizard2();
		Frames(1);
		Assert.Equal("Select", Label("BlueWizardButton").text);
		Assert.Equal(50, PixelData.coins);
		Assert.Equal(1, PixelData.selectedWizard);
		shop.BuyWizard1();
		Assert.Equal(0, PixelData.selectedWizard);
		// Selecting owned wizards costs nothing, so coins remain 50 through to the saved value.
		shop.BuyWizard2();

		shop.ReturnToTown();
		Frames(1);
		Assert.Equal("Town", Application.loadedLevelName);
		Assert.Equal("BlueWizard", Wizard.gameObject.name);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedWizard_1"));
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void CoinPacksAreRefusedUnpaidAndAddTheirCoinsWhenPaid()
	{
		ShopHandler shop = OpenShop(10);
		Assert.Contains("Analytics: screen Shop Loaded", log.ToString());
		Assert.Contains("Analytics: screen Entered Shop", log.ToString());
		shop.BuyCoinPack1();
		// Unpaid, the pack is refused and the count stays at 10; once the stub billing answers
		// paid, pack 2 adds 5000.
		Assert.Equal(10, PixelData.coins);
		Assert.Contains("refused", log.ToString());

		GameBillingManagerExample.storeAnswersPaid = true;
		shop.BuyCoinPack2();
		Assert.Equal(5010, PlayerPrefs.GetInt("Coins"));
		Assert.Contains("Analytics: screen Coin Pack 2 purchased", log.ToString());
	}

	[Fact]
	public void MusicPlaysTrackAfterTrackAcrossLevelsAndFollowsMute()
	{
		Load(0);
		Frames(1);
		AudioSource music = GameObject.Find("Music").audio;
		Assert.Equal(90f, music.clip.length);
		Load("Credits");
		PixelData.muteAudio = true;
		// Ninety seconds of frames at 60 a second plus 30 outlasts the first track, so the next
		// clip is playing; muted, its volume is 0.
		Frames(90 * 60 + 30);
		Assert.Equal(120f, music.clip.length);
		Assert.Equal(0f, music.volume);
		PixelData.muteAudio = false;
		Frames(220 * 60);
		Assert.Equal(90f, music.clip.length);
		Assert.Equal(0.6f, music.volume);

		// A duplicate Music object is destroyed and the original source survives.
		var second = new GameObject("Music");
		second.AddComponent<KeepSoundPlaying>();
		Frames(1);
		Assert.False(second);
		Assert.Equal(music, GameObject.Find("Music").audio);
	}

	[Fact]
	public void AdsAreCachedAtTheStart()
	{
		Load(0);
		Frames(1);
		foreach (string location in new[] { "GameOver", "HomeScreen", "IAPStore" })
			Assert.Contains("interstitial cached for " + location, log.ToString());
	}

	[Theory]
	[InlineData("Title", 0, 0, "Startup", false)]
	[InlineData("Title", 0, 1, null, false)]
	[InlineData("Shop", 16, 0, "IAPStore", false)]
	[InlineData("Shop", 15, 0, null, false)]
	[InlineData("Town", 16, 0, "MainMenu", true)]
	public void InterstitialsShowToUnpaidUsersAndPauseOutsideTheStore(string level, int deaths, int payingUser, string shown, bool paused)
	{
		Load(0);
		PlayerPrefs.SetInt("Deaths", deaths);
		PlayerPrefs.SetInt("payingUser", payingUser);
		PixelData.LoadData();
		Load(level);
		Frames(1);
		Assert.Equal(shown != null, log.ToString().Contains("interstitial shown at " + shown));
		Assert.Equal(paused, PixelData.paused);
	}
}
