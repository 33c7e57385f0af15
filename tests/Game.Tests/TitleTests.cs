/*
 * Tests of the title flow: the splash that ignores early touches, the terms agreement in English
 * or Korean, the quit prompt, sound and language options persisted across restarts, the New button
 * leading to character select, hub sign-in with auto login and logout, and the load of an
 * interstitial ad. State is read from the info object's components and from CrystalOption.xml
 * under DataDir.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
	[Fact]
	public void SplashWaitsFiveSecondsThenATouchLoadsStartMain()
	{
		Restart("StartTouch");
		// A touch in the first frame is ignored; after 250 more frames, the same touch loads
		// StartMain.
		Do("touch 400 240", "frames 1");
		Assert.Equal("StartTouch", Application.loadedLevelName);
		Do("frames 250", "touch 400 240", "frames 1");
		Assert.Equal("StartMain", Application.loadedLevelName);
	}

	[Fact]
	public void AgreementShowsTheTermsAndOkAcceptsThem()
	{
		Restart("StartMain");
		Assert.True(Drawn("Terms of use"));
		Click("BtnOk");
		Assert.True(Get<InitinfoCharic>("info").bInitSave);
		Do("frames 1");
		Assert.True(Drawn("NewButtonStyle"));
	}

	[Fact]
	public void AgreementIsReadInKoreanWhenTheSystemIsKorean()
	{
		// The variable is set before Restart so that the scene reads Korean, which it records as
		// language 0.
		System.Environment.SetEnvironmentVariable("GAME_LANGUAGE", "Korean");
		Restart("StartMain");
		Assert.True(Drawn("이용 약관"));
		Assert.Equal(0, Get<InitinfoCharic>("info").Language);
	}

	[Fact]
	public void NoAsksToQuitWhoseNoReturnsAndWhoseOkQuits()
	{
		Restart("StartMain");
		Click("BtnNo");
		Do("frames 1");
		Assert.True(Drawn("Do you want to quit the game?"));
		Click("BtnNo");
		Do("frames 1");
		Assert.False(Drawn("Do you want to quit the game?"));
		// Choosing No on the agreement and then OK on the quit prompt requests a quit while the
		// terms stay unaccepted.
		Click("BtnNo");
		Click("BtnOk");
		Assert.True(Engine.QuitRequested);
		Assert.False(Get<InitinfoCharic>("info").bInitSave);
	}

	[Fact]
	public void OptionsSetSoundAndLanguageAndAreThereOnTheNextStart()
	{
		Restart("StartMain");
		Click("BtnOk");
		Click("OptionButtonStyle");
		Click("BtnOffNoMusic");
		Click("BtnOffNoSndFx");
		Click("BtnOffEng");
		InitinfoCharic info = Get<InitinfoCharic>("info");
		// Music off mutes the listener outright, and turning music on restores volume 1.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, info.SndBg);
		Assert.Equal(0, info.SndEff);
		Assert.Equal(1, info.Language);
		Click("BtnOnNoMusic");
		Assert.Equal(1, AudioListener.volume);
		Click("BtnOffNoMusic");
		Click("BtnBack");
		Do("frames 1");
		Assert.True(Drawn("NewButtonStyle"));
		// New writes the options, so the restart below keeps sound off and skips the terms.
		Click("NewButtonStyle");

		Restart("StartMain");
		info = Get<InitinfoCharic>("info");
		Assert.True(info.bInitSave);
		Assert.Equal(0, info.SndBg);
		Assert.Equal(0, info.SndEff);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Drawn("Terms of use"));
	}

	[Fact]
	public void NewPlaysTheButtonSoundHidesTheBannerSavesAndLoadsCharicSelect()
	{
		Restart("StartMain");
		Do("frames 1");
		Assert.True(com.galrarex.wrapper.module.Notice.BannerShown);
		Click("BtnOk");
		AudioSource sound = Get<AudioSource>("StartMain");
		Do("click NewButtonStyle", "frames 1");
		// playCount 1 shows the button sound played once in the same frame that loaded
		// CharicSelect.
		Assert.Equal(1, sound.playCount);
		Assert.Equal("CharicSelect", Application.loadedLevelName);
		Assert.False(com.galrarex.wrapper.module.Notice.BannerShown);
		Assert.True(File.Exists(Path.Combine(DataDir, "CrystalOption.xml")));
	}

	[Fact]
	public void HubSignsInOnTheDashboardAutoLoginsOnTheNextStartAndLogsOut()
	{
		Restart("StartMain");
		Click("BtnOk");
		Assert.False(Get<menuGUI>("info").bLogin);
		Click("DRATADEXHubBtn", 2);
		// New is pressed after sign-in so the state is written before the restart that checks auto
		// login.
		Click("NewButtonStyle");

		Restart("StartMain");
		Do("frames 1");
		Assert.True(Get<menuGUI>("info").bLogin);
		Assert.True(Drawn("LogOutBtn"));
		Click("LogOutBtn", 2);
		Assert.False(Get<menuGUI>("info").bLogin);
		Do("frames 1");
		Assert.False(Drawn("LogOutBtn"));
	}

	[Fact]
	public void ChartboostInterstitialIsLoadedOnStart()
	{
		Restart("StartMain");
		Do("frames 1");
		// The ad load result is read from the info object one frame after start.
		Assert.Equal(DRATADEXChartboostPluginInterface.CB_LOAD_SUCCESS, Get<DRATADEXChartboostScript>("info").ResultChartboostCallback);
	}
}
