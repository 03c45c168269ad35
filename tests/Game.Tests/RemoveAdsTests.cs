/*
 * Drives the main menu's remove-ads purchase twice. With billing unpaid, it checks that nothing
 * changes. With OpenIAB.testPays set, it checks the saved status, the greyed and disabled button,
 * the first achievement flag and a congratulation panel offering 2 gems and 200 coins. Collecting
 * those rewards must show on the top bar before the panel goes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Remove ads. Billing answers unpaid unless the test sets it to pay.
/// </summary>
public class RemoveAdsTests : HostTest {

	[Fact]
	public void PaidAdRemovalGreysTheButtonAtOnceAndItsRewardsAreCollected() {
		MainMenuScene.Register();
		Load("MainMenu");
		MainMenuUIController menu = GameObject.FindGameObjectWithTag("MainMenuRoot").GetComponent<MainMenuUIController>();
		TopBar bar = GameObject.Find("UI Root").GetComponent<TopBar>();
		BoxCollider button = menu.RemoveAds.transform.parent.GetComponent<BoxCollider>();
		UISprite sprite = menu.RemoveAds.GetComponent<UISprite>();
		Color shown = sprite.color;

		// The first press runs while billing is unpaid, so the status stays 0 and the button keeps
		// its colour and collider.
		menu.removeAds();
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAdsStatus"));
		Assert.True(button.enabled);
		Assert.Equal(shown, sprite.color);
		Assert.Empty(menu.GetComponentsInChildren<CongratulationPanel>());

		OpenIAB.testPays = true;
		menu.removeAds();
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAdsStatus"));
		Assert.False(button.enabled);
		Assert.Equal(new Color(25, 25, 25, 255), sprite.color);
		Assert.Equal(1, PlayerPrefs.GetInt("ach_0"));
		CongratulationPanel panel = menu.GetComponentsInChildren<CongratulationPanel>()[0];
		Assert.True(panel.jem.activeSelf && panel.coin.activeSelf);
		Assert.Equal("2", panel.jem_lbl.GetComponent<UILabel>().text);
		Assert.Equal("200", panel.coin_lbl.GetComponent<UILabel>().text);

		// A frame runs before collecting, and another after it gives the panel's removal time to
		// take effect before the emptiness check.
		UnityHost.Step();
		panel.CollectRewards();
		// 300 coins and 7 gems are the bar's starting 100 coins and 5 gems plus the panel's 200
		// and 2.
		Assert.Equal("300", bar.coin_Lbl.GetComponent<UILabel>().text);
		Assert.Equal("7", bar.jem_Lbl.GetComponent<UILabel>().text);
		UnityHost.Step();
		Assert.Empty(menu.GetComponentsInChildren<CongratulationPanel>());
	}
}
