/*
 * Tests for the vehicle select and level selection screens. Each test starts from the state the
 * World base resets (no objects, empty PlayerPrefs, no key, 0.02 s frames), seeds PlayerPrefs,
 * then opens a scene with Open, which loads it and runs one frame. It then calls the screen
 * component's button handlers directly, or sets Input.keyDown and runs Program.Frame. Results are
 * read from UI state, PlayerPrefs and SceneManager.loading, the name of the scene requested next.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

public class ScreenTests : World {

	/// <summary>
	/// The prefs are written before Open so the screen reads them when it loads: car1 is always
	/// owned, and car2 is owned only when 1 is passed.
	/// </summary>
	static CarSelection Cars (int coins, int car2 = 0) {
		PlayerPrefs.SetInt("Coin", coins);
		PlayerPrefs.SetInt("car1", 1);
		PlayerPrefs.SetInt("car2", car2);
		Open("Vehicleselect");
		return Find<CarSelection>();
	}

	/// <summary>
	/// Looks the button up by object name, so it tests the scene's Prev and Next buttons rather
	/// than fields on the component.
	/// </summary>
	static bool Live (string button) => GameObject.Find(button).GetComponent<Button>().interactable;

	[Fact]
	public void VehicleSelectOpensOnTheFirstCar () {
		CarSelection car = Cars(25000);
		Assert.Equal("25000", car.TotalCoin.text);
		Assert.Equal(1, CarSelection.carNumber);
		Assert.Same(car.car[0], car.car_.overrideSprite);
		Assert.False(car.lockIcon[0].enabled);
		Assert.False(car.buy.interactable);
		Assert.False(car.CostText[0].transform.parent.gameObject.activeSelf);
		Assert.False(car.BuyText[0].transform.parent.gameObject.activeSelf);
	}

	[Fact]
	public void BrowsingShowsEachCarAndStopsAtTheEnds () {
		CarSelection car = Cars(25000);
		// On the first car Prev is disabled, and left_bttn neither moves nor plays the click.
		Assert.False(Live("Prev"));
		car.left_bttn();
		Assert.False(car.click.isPlaying);
		Assert.Equal(1, CarSelection.carNumber);

		car.right_bttn();
		Assert.True(car.click.isPlaying);
		Assert.Equal(2, CarSelection.carNumber);
		Assert.Same(car.car[1], car.car_.overrideSprite);
		Assert.True(car.lockIcon[0].enabled);
		// Car 2 is locked by default and its price, 20000, is shown.
		Assert.Equal("20000", car.CostText[0].GetComponent<Text>().text);
		Assert.True(car.CostText[0].transform.parent.gameObject.activeSelf);
		Assert.True(car.buy.interactable);
		Assert.True(Live("Prev"));
		Assert.False(Live("Next"));
		// Stops the sound so the next check proves that pressing right at the last car plays
		// nothing.
		car.click.Stop();
		car.right_bttn();
		Assert.False(car.click.isPlaying);
		Assert.Equal(2, CarSelection.carNumber);

		car.left_bttn();
		Assert.Same(car.car[0], car.car_.overrideSprite);
		Assert.True(Live("Next"));
		// busselection takes a 1-based number: 2 shows car[1].
		car.busselection(2);
		Assert.Same(car.car[1], car.car_.overrideSprite);
	}

	[Fact]
	public void BuyingSpendsTheCoinsAndUnlocks () {
		CarSelection car = Cars(25000);
		car.right_bttn();
		car.Buy_bttn();
		// 25000 minus the 20000 price leaves 5000.
		Assert.Equal(5000, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.Equal("5000", car.TotalCoin.text);
		Assert.False(car.lockIcon[0].enabled);
	}

	[Fact]
	public void TooFewCoinsShowTheStore () {
		// 100 is below the 20000 price, so buying opens the store and changes no prefs.
		CarSelection car = Cars(100);
		car.right_bttn();
		car.Buy_bttn();
		Assert.True(car.storePanel.activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(0, PlayerPrefs.GetInt("car2"));
	}

	[Fact]
	public void DrivingSavesOnlyAnOwnedCar () {
		// Car 2 is owned here, so Drive saves 2; in the second half it is locked, the saved 1
		// stays, and LevelSelection still loads.
		Cars(0, 1).right_bttn();
		Find<CarSelection>().Drive_bttn();
		Assert.Equal(2, PlayerPrefs.GetInt("car"));
		Assert.Equal("LevelSelection", SceneManager.loading);

		PlayerPrefs.SetInt("car", 1);
		Cars(0).right_bttn();
		Find<CarSelection>().Drive_bttn();
		Assert.Equal(1, PlayerPrefs.GetInt("car"));
		Assert.Equal("LevelSelection", SceneManager.loading);
	}

	[Fact]
	public void VehicleSelectBackAndEscapeLoadTheMainMenu () {
		Cars(0).Back_bttn();
		Assert.Equal("MainMenu", SceneManager.loading);
		Cars(0);
		// The key only takes effect once a frame runs.
		Input.keyDown = KeyCode.Escape;
		Program.Frame();
		Assert.Equal("MainMenu", SceneManager.loading);
	}

	[Fact]
	public void SpecBarsEaseTowardTheShownCar () {
		CarSelection car = Cars(0);
		car.busselection(2);
		float[] before = System.Array.ConvertAll(car.specs, bar => bar.rectTransform.sizeDelta.x);
		Program.Frame();
		// Each bar covers 2% of the gap to the target size in one frame. For example, a width of
		// 100 aiming at 200 becomes 102. It is compared to 4 decimal places.
		for (int i = 0; i < 4; i++) Assert.Equal(before[i] + (car.specsSize[1, i] - before[i]) * 0.02f, car.specs[i].rectTransform.sizeDelta.x, 4);
	}

	static LevelSelection Levels () {
		Open("LevelSelection");
		return Find<LevelSelection>();
	}

	/// <summary>
	/// Each level button holds its number text as child 0, its stars as child 1 and its medal image
	/// as child 2.
	/// </summary>
	static Transform Level (int i) => Find<LevelSelection>().btnContainer.transform.GetChild(i);

	[Fact]
	public void LevelSelectionOpensWithTheSavedProgress () {
		// LevelCompleted 2 enables buttons 0 to 2. Medal_1 turns the medal of button 1 white, and
		// Star_1 = 2 lights two of that button's three stars.
		PlayerPrefs.SetInt("LevelCompleted", 2);
		PlayerPrefs.SetInt("Medal_1", 1);
		PlayerPrefs.SetInt("Star_1", 2);
		PlayerPrefs.SetFloat("VolumeLevel", 0.5f);
		Assert.Equal(0.5f, Levels().GetComponent<AudioSource>().volume);
		for (int i = 0; i < 20; i++) {
			Assert.Equal(i + 1 + "", Level(i).GetChild(0).GetComponent<Text>().text);
			Assert.Equal(i <= 2, Level(i).GetComponent<Button>().interactable);
			Assert.Equal(i < 10, Level(i).gameObject.activeSelf);
			Assert.Equal(i == 1, Level(i).GetChild(2).GetComponent<Image>().color.Equals(Color.white));
		}
		Transform stars = Level(1).GetChild(1);
		Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(new[] { 0, 1, 2 }, j => stars.GetChild(j).GetComponent<Image>().color.Equals(Color.white)));
	}

	[Fact]
	public void PagesShowTenLevelsEach () {
		LevelSelection levels = Levels();
		// On the first page left does nothing and plays no click; right shows levels 11 to 20.
		levels.left_bttn();
		Assert.False(levels.click.isPlaying);
		levels.right_bttn();
		for (int i = 0; i < 20; i++) Assert.Equal(i >= 10, Level(i).gameObject.activeSelf);
		levels.click.Stop();
		levels.right_bttn();
		Assert.False(levels.click.isPlaying);
		levels.left_bttn();
		for (int i = 0; i < 20; i++) Assert.Equal(i < 10, Level(i).gameObject.activeSelf);
	}

	[Fact]
	public void PickingALevelSavesItAndLoadsTheLevel () {
		LevelSelection levels = Levels();
		// With no selected object nothing loads.
		levels.bttnDown(new BaseEventData());
		Assert.Null(SceneManager.loading);
		// The level number comes from the button's name. Level 3 still loads the scene "Level1".
		levels.bttnDown(new BaseEventData { selectedObject = GameObject.Find("3_Level") });
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal("Level1", SceneManager.loading);
	}

	[Fact]
	public void LevelSelectionBackAndEscape () {
		Levels().LevelSelection_Back();
		Assert.Equal("MainMenu", SceneManager.loading);
		Levels();
		// Escape leads to Vehicleselect, while the Back button leads to MainMenu.
		Input.keyDown = KeyCode.Escape;
		Program.Frame();
		Assert.Equal("Vehicleselect", SceneManager.loading);
	}
}
