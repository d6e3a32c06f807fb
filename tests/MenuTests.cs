/*
 * Checks the main menu scene: the lorry carousel, the screens it opens and the episode progress
 * shown from the highest unlocked level. Clicks go through SendMessage("OnClick") on the button
 * objects and keys through Input.keys, and frames are run afterwards so the scene's scripts can
 * act on them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	public MenuTests() : base("MenuScene") { }

	static Transform Item(int i) { return Find("Item" + i).transform; }

	/// <summary>
	/// The centred item is scaled to (1.45, 1.35, 1.1) with a white sprite, the others stay at
	/// scale one and grey; the three spec sliders and the chosen lorry follow the centred item:
	/// item 2 for lorry 1, item 3 for 2 and item 1 for 3.
	/// </summary>
	static void AssertCentred(int centred, float[] specs, int truck)
	{
		for (int i = 1; i <= 3; i++)
		{
			Assert.Equal(i == centred ? new Vector3(1.45f, 1.35f, 1.1f) : Vector3.one, Item(i).localScale);
			Assert.Equal(i == centred ? Color.white : Color.grey, Item(i).GetComponentInChildren<UISprite>().color);
		}
		Assert.Equal(specs, new[] { "AccelerationPanel", "HandlingPanel", "TopSpeedPanel" }.Select(p => Find(p).GetComponentInChildren<UISlider>().sliderValue));
		Assert.Equal(truck, SmoothFollow.truckSwitch);
	}

	static void OpenEpisodes()
	{
		Find("BtnSelect").SendMessage("OnClick");
		// Frames are run so that the screen change from the click has happened before the checks.
		Frames(2);
	}

	[Fact]
	public void CarouselCentresTheNearestItemAndSpringsToIt()
	{
		// At the start item 2 is centred.
		AssertCentred(2, new[] { .7f, .7f, .6f }, 1);
		Find("Panel").GetComponent<UIDraggablePanel>().Drag(new Vector3(-250, 0, 0));
		// After the drag the panel springs within 100 frames to -300 with its clip centre at 300,
		// so the items sit 300 apart and item 3 is centred.
		Frames(100);
		AssertCentred(3, new[] { .9f, .5f, .9f }, 2);
		Assert.Equal(-300, Find("Panel").transform.localPosition.x, 2);
		Assert.Equal(300, Find("Panel").GetComponent<UIPanel>().clipRange.x, 2);
	}

	[Fact]
	public void CarouselCountsTheMomentumAndGivesATieToTheEarlierChild()
	{
		// A 120 drag alone would leave the centre at -120, nearer item 2 at 0 than item 1 at -300;
		// item 1 is chosen, so the drag's momentum is added.
		Find("Panel").GetComponent<UIDraggablePanel>().Drag(new Vector3(120, 0, 0));
		AssertCentred(1, new[] { .8f, .6f, .8f }, 3);

		Transform panel = Find("Panel").transform;
		// A centre of 150 lies halfway between items 2 and 3, and the tie goes to item 2.
		panel.localPosition = new Vector3(-150, 0, 0);
		panel.GetComponent<UIPanel>().clipRange.x = 150;
		Find("Grid").GetComponent<ZoomCenterChild>().Recenter();
		AssertCentred(2, new[] { .7f, .7f, .6f }, 1);
	}

	[Fact]
	public void CarouselScriptWithoutADraggablePanelWarnsOnceAndStops()
	{
		// This copy of the script has no draggable panel on a parent, so it turns itself off and
		// warns once.
		Assert.False(Get<ZoomCenterChild>("BtnSelect").enabled);
		Assert.Equal(1, Count("Warning: ZoomCenterChild requires UIDraggablePanel on a parent object in order to work"));
	}

	[Fact]
	public void SelectOpensTheEpisodeScreen()
	{
		OpenEpisodes();
		Assert.Null(GameObject.FindGameObjectWithTag("TruckMenu"));
		Assert.Equal("Anchor", GameObject.FindGameObjectWithTag("Episode").transform.parent.name);
		Assert.Equal(1, Count("[sound] GameSound plays click"));
	}

	[Theory, InlineData(false), InlineData(true)]
	public void BackOrEscapeOpensTheMainMenu(bool escape)
	{
		if (escape) Input.keys.Add(KeyCode.Escape); else Find("BtnBackLevel").SendMessage("OnClick");
		Frames(1);
		Assert.Null(GameObject.FindGameObjectWithTag("TruckMenu"));
		// Only the main menu is left under Anchor.
		Assert.Equal(1, Find("Anchor").transform.childCount);
		Assert.Equal("Anchor", GameObject.FindGameObjectWithTag("MainMenu").transform.parent.name);
	}

	[Fact]
	public void EachClickPlaysTheClickSoundAndQuickClicksOverlap()
	{
		GameSound sound = Get<GameSound>("GameSound");
		// Two clicks in a row both play.
		sound.playClickSound();
		sound.playClickSound();
		Assert.Equal(2, Count("[sound] GameSound plays click"));
	}

	/// <summary>
	/// Each episode holds 12 levels: a highest level of 17 fills the first and gives 5/12 to the
	/// second, and 40 still shows 12/12; an episode's lock shows until the highest level reaches
	/// into it.
	/// </summary>
	[Theory]
	[InlineData(7, "7/12", "0/12", "0/12", true, true)]
	[InlineData(17, "12/12", "5/12", "0/12", false, true)]
	[InlineData(30, "12/12", "12/12", "6/12", false, false)]
	[InlineData(40, "12/12", "12/12", "12/12", false, false)]
	public void EpisodeProgressFollowsTheHighestUnlockedLevel(int max, string stoneAge, string desertStorm, string jungleRun, bool desertLock, bool jungleLock)
	{
		UserPrefs.maxUnlockLevel = max;
		OpenEpisodes();
		Assert.Equal(new[] { stoneAge, desertStorm, jungleRun }, new[] { "LabelStoneAge", "LabelDesertSorm", "LabelJungleRun" }.Select(l => Get<UILabel>(l).text));
		Assert.Equal(desertLock, Find("EpisodeDesertStorm").transform.FindChild("Sprite (Lock)").gameObject.activeSelf);
		Assert.Equal(jungleLock, Find("EpisodeJungleRun").transform.FindChild("Sprite (Lock)").gameObject.activeSelf);
	}

	[Theory, InlineData("BtnStoneAge", 1), InlineData("BtnDesertStorm", 2), InlineData("BtnJungleRun", 3)]
	public void EpisodeButtonOpensTheLevelScreen(string button, int episode)
	{
		OpenEpisodes();
		Find(button).SendMessage("OnClick");
		Frames(1);
		Assert.Equal(episode, UserPrefs.episode);
		Assert.Null(GameObject.FindGameObjectWithTag("Episode"));
		Assert.Equal("Anchor", GameObject.FindGameObjectWithTag("Level").transform.parent.name);
		// Two clicks are logged: Select and the episode button.
		Assert.Equal(2, Count("[sound] GameSound plays click"));
	}

	[Theory, InlineData(false), InlineData(true)]
	public void EpisodeBackOrEscapeReturnsToTheTruckMenuOnce(bool escape)
	{
		OpenEpisodes();
		if (escape) Input.keys.Add(KeyCode.Escape); else Find("BtnBack").SendMessage("OnClick");
		Frames(1);
		Assert.Null(GameObject.FindGameObjectWithTag("Episode"));
		// A single screen is under Anchor: going back does not add a second truck menu.
		Assert.Equal(1, Find("Anchor").transform.childCount);
		Assert.NotNull(GameObject.FindGameObjectWithTag("TruckMenu"));
	}
}
