/*
 * Checks the start scenes. Game_Controller's first frame builds the main menu and the consent
 * popup, and setting isHelpRead starts the level numbered by levelNo exactly once. The two
 * consent-only scenes show their popup and, on the same signal, clear the flag without adding any
 * object.
 */
using System;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest {
	[Fact]
	public void StartSceneShowsMenuAndConsentAndStartsOneLevelPerSignal () {
		new GameObject("Game_Controller").AddComponent<Game_Controller>();
		Host.Frame(0.1f);
		Assert.Equal("MainMenu1(Clone)", Game_Controller.destoryMenu.name);
		Assert.Equal("GDPR Consent(Clone)", Game_Controller.destroypopup.name);
		Assert.Equal(3, Host.objects.Count);

		// isHelpRead acts as a one-shot signal: it is cleared, one Level4 clone appears and an
		// AdMob ad is shown.
		StaticVariables.levelNo = 4;
		StaticVariables.isHelpRead = true;
		Run(0.3f);
		Assert.False(StaticVariables.isHelpRead);
		Assert.Equal("Level4(Clone)", StaticVariables.levelObject.name);
		Assert.Equal(1, Count("Level4(Clone)"));
		Assert.Contains("ads: ShowAdMob", log.ToString());
	}

	[Fact]
	public void ConsentOnlyScenesShowTheConsentAndStartNoLevel () {
		ShowsConsentOnly<Constent>(() => Constent.destoryConstent);
		ShowsConsentOnly<Game_Controllers>(() => Game_Controllers.destoryMenu1);
	}

	static void ShowsConsentOnly<T> (Func<GameObject> popup) where T : Component, new() {
		Host.Clear();
		new GameObject("Scene").AddComponent<T>();
		Host.Frame(0.1f);
		Assert.Equal("GDPRConsent(Clone)", popup().name);
		Assert.Contains(popup(), Host.objects);

		StaticVariables.isHelpRead = true;
		Host.Frame(0.1f);
		Assert.False(StaticVariables.isHelpRead);
		// The two objects are the scene's own object and the popup.
		Assert.Equal(2, Host.objects.Count);
	}
}
