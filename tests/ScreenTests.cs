/*
 * Clicks the buttons built in Program.Build at their pixel positions, where world y = (pixel y -
 * 300) / 60: 360 hits start, 240 shop, 60 back, and 180 to menu once the panel is down. Each test
 * then checks which screens are active and that the menu is back at its starting position and
 * angle.
 */
using UnityEngine;
using Xunit;

// The menu's buttons, the shop and the way back
public class ScreenTests {

	[Fact]
	public void StartTurnsTheMenuAwayAndBeginsARound() {
		Play.Menu();
		Controller.cur_health = 1;
		Controller.Score = 7;
		Controller.Timer = 50;
		Frame.Click(400, 360);
		// The switch is not immediate: one frame after the click the menu is still active.
		Assert.True(Program.menu.activeSelf);
		Frame.Wait(2);
		Assert.True(Program.game.activeSelf);
		Assert.False(Program.menu.activeSelf);
		Assert.Equal(new Vector3(0, 0, 0), Program.menu.transform.position);
		Assert.Equal(359.99f, Program.menu.transform.eulerAngles.z, 3);
		Assert.True(Program.white.GetComponent<Renderer>().material.color.a <= 0);
		// The values set before the click are expected to be reset when the round starts.
		Assert.Equal(3, Controller.cur_health);
		Assert.Equal(0, Controller.Score);
		Assert.InRange(Controller.Timer, 118f, 119.99f);
	}

	[Fact]
	public void ShopOpensOnlyFromItsButton() {
		Play.Menu();
		// Pixel (100, 100) is world (-5, -3.33), which is on no button.
		Frame.Click(100, 100);
		Frame.Wait(1);
		Assert.True(Program.menu.activeSelf);
		Assert.False(Program.shopScreen.activeSelf);
		Frame.Click(400, 240);
		Frame.Wait(0.5f);
		Assert.True(Program.menu.activeSelf);
		// Halfway through the change the menu has turned below 350 degrees.
		Assert.True(Program.menu.transform.eulerAngles.z < 350);
		Frame.Wait(0.5f);
		Assert.True(Program.shopScreen.activeSelf);
		Assert.False(Program.menu.activeSelf);
		Assert.Equal(new Vector3(0, 0, 0), Program.menu.transform.position);
		Assert.Equal(359.99f, Program.menu.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void BackLeavesTheShopForTheMenu() {
		Play.Menu();
		Frame.Click(400, 240);
		Frame.Wait(1);
		// Game over is opened and the panel is moved by hand, and back must still close it and
		// return the panel to y 10.
		Program.gameOver.SetActive(true);
		Program.panel.transform.position = new Vector3(0, 3, 0);
		Frame.Click(400, 60);
		Assert.True(Program.menu.activeSelf);
		Assert.False(Program.shopScreen.activeSelf);
		Assert.False(Program.gameOver.activeSelf);
		Assert.Equal(10, Program.panel.transform.position.y);
	}

	[Fact]
	public void ToMenuLeavesGameOverAndANewRoundCanStart() {
		Play.Round();
		Controller.Timer = 0.5f;
		Frame.Wait(2);
		Assert.False(Program.game.activeSelf);
		Frame.Click(400, 180);
		Assert.True(Program.menu.activeSelf);
		Assert.False(Program.gameOver.activeSelf);
		Assert.Equal(10, Program.panel.transform.position.y);
		Frame.Click(400, 360);
		Frame.Wait(2);
		Assert.True(Program.game.activeSelf);
		Assert.Equal(3, Controller.cur_health);
	}

	[Fact]
	public void ShopListsEachWeaponARowLowerOnce() {
		Play.Menu();
		Frame.Click(400, 240);
		Frame.Wait(1);
		var weapons = Play.Named("weapon2(Clone)");
		var labels = Play.Named("price(Clone)");
		Assert.Single(weapons);
		// Six labels, a price and a "Buy" for each of the three weapons; the count is unchanged
		// half a second later.
		Assert.Equal(6, labels.Count);
		Play.At(-6.3f, 0.5f, weapons[0]);
		Play.At(-5.3f, 0.8f, labels[2]);
		Assert.Equal("Price: 25 shadows.", labels[2].GetComponent<TextMesh>().text);
		Play.At(4.25f, 0.8f, labels[3]);
		Assert.Equal("Buy", labels[3].GetComponent<TextMesh>().text);
		Frame.Wait(0.5f);
		Assert.Equal(6, Play.Named("price(Clone)").Count);
	}
}
