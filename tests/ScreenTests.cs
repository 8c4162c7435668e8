/*
 * xUnit tests of the screen scripts, run on the stub engine. Each test builds its own objects,
 * calls a script and checks the resulting state, often through GameObject.Find, which sees only
 * active objects. The constructor runs before every test and empties the static scene and
 * coroutine queue through Application.LoadLevel. Static fields such as the singletons' Instance
 * and Time.time are not reset by it. Parallel runs are turned off for the assembly because every
 * test shares that static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreenTests
{
	public ScreenTests()
	{
		Application.LoadLevel("Test");
	}

	[Fact]
	public void BossWorkshopButtonShiftsOnceAndLocksWhenDisabled()
	{
		GameObject go = new GameObject("BossWorkshopButton");
		Collider collider = go.AddComponent<Collider>();
		BossWorkshopButton button = go.AddComponent<BossWorkshopButton>();
		button.InventoryPanel = new GameObject("Panel").AddComponent<UIPanel>();
		// With these start values the asserts expect clip z 400 to become 300, tone width 300 to
		// become 250, the panel at x 50, the tone at x 100 and the arrow at x -200. That is one
		// shift in all after both calls below.
		button.InventoryPanel.clipRange = new Vector4 { z = 400f };
		button.ToneSprite = new GameObject("Tone").AddComponent<UISprite>();
		button.ToneSprite.width = 300;
		button.ToneSprite.transform.localScale = new Vector3(2f, 1f, 1f);
		button.RightArrow = new GameObject("Arrow");
		button.Lock = new GameObject("Lock");

		button.Enable(true);
		// Disabling comes last, so the collider is expected off and Lock shown.
		button.Enable(false);

		Assert.Equal(50f, button.InventoryPanel.transform.localPosition.x);
		Assert.Equal(300f, button.InventoryPanel.clipRange.z);
		Assert.Equal(250, button.ToneSprite.width);
		Assert.Equal(100f, button.ToneSprite.transform.localPosition.x);
		Assert.Equal(-200f, button.RightArrow.transform.localPosition.x);
		Assert.False(collider.enabled);
		Assert.True(button.Lock.activeSelf);
	}

	/// <summary>
	/// Shop is shown, and Collection, Workshop and FrontUI are hidden; FrontUI is also listed in
	/// DisabledManager. The tagged booster area holds the given number of entries, and FakeTexture
	/// starts at alpha 0.
	/// </summary>
	static CollectionShopListener ShopScene(int boosters)
	{
		LevelCreation level = new GameObject("LevelCreation").AddComponent<LevelCreation>();
		level.Shop = new GameObject("Shop");
		level.Collection = new GameObject("Collection");
		level.Workshop = new GameObject("Workshop");
		level.Collection.SetActive(false);
		level.Workshop.SetActive(false);
		GameObject frontUI = new GameObject("FrontUI");
		frontUI.SetActive(false);
		new GameObject("DisabledManager").AddComponent<DisabledManager>().DisabledObjects.Add(frontUI);
		GameObject area = new GameObject("BoosterArea");
		area.tag = "BoosterMacroManager";
		// new GameObject[boosters] holds only nulls, which still count in BoosterCount.
		area.AddComponent<BoosterArea>().Boosters.AddRange(new GameObject[boosters]);
		new GameObject("FakeTexture").AddComponent<UITexture>().alpha = 0f;
		return new GameObject("ShopListener").AddComponent<CollectionShopListener>();
	}

	/// <summary>
	/// ToCollection decides which hidden screen is expected to show once the shop closes.
	/// </summary>
	[Theory]
	[InlineData(true, "Collection")]
	[InlineData(false, "Workshop")]
	public void CollectionShopListenerWithNoBoostersShowsFakeTextureAndLeavesTheShop(bool toCollection, string screen)
	{
		CollectionShopListener listener = ShopScene(0);
		listener.ToCollection = toCollection;

		listener.OnClose();

		Assert.Equal(1f, GameObject.Find("FakeTexture").GetComponent<UITexture>().alpha);
		Assert.Null(GameObject.Find("Shop"));
		Assert.NotNull(GameObject.Find(screen));
		// In this engine Destroy takes a component out of its object's list at once, so
		// GetComponent returning null means the listener destroyed itself.
		Assert.Null(listener.gameObject.GetComponent<CollectionShopListener>());
	}

	[Fact]
	public void CollectionShopListenerWithBoostersLeftOnlyBringsFrontUIBack()
	{
		// With one booster left, only FrontUI is expected back: Shop stays and FakeTexture stays
		// at alpha 0.
		ShopScene(1).OnClose();

		Assert.NotNull(GameObject.Find("FrontUI"));
		Assert.NotNull(GameObject.Find("Shop"));
		Assert.Equal(0f, GameObject.Find("FakeTexture").GetComponent<UITexture>().alpha);
		Assert.Null(GameObject.Find("ShopListener").GetComponent<CollectionShopListener>());
	}

	[Fact]
	public void CollectionShopListenerThrowsWithoutBoosterMacroManager()
	{
		CollectionShopListener listener = new GameObject("ShopListener").AddComponent<CollectionShopListener>();

		// With no object tagged BoosterMacroManager, FindGameObjectWithTag gives null, and OnClose
		// is expected to throw.
		Assert.Throws<NullReferenceException>(() => listener.OnClose());
	}

	[Fact]
	public void MercenaryShopListenerBringsMercsBackAndTheCameraOnTheNextFrame()
	{
		DisabledManager disabled = new GameObject("DisabledManager").AddComponent<DisabledManager>();
		disabled.DisabledObjects.AddRange(new[] { new GameObject("Root_Front"), new GameObject("Mercs") });
		disabled.DisabledObjects.ForEach(go => go.SetActive(false));
		GameObject creationCamera = new GameObject("CreationCamera");
		Camera camera = creationCamera.AddComponent<Camera>();
		creationCamera.AddComponent<CreationCameraUpdater>();
		CreationCameraUpdater.DisableCamera = true;
		// This frame runs the updater with the flag set, so the camera is off before OnClose.
		Engine.Frame(0.02f);

		new GameObject("Listener").AddComponent<MercenaryShopListener>().OnClose();

		Assert.NotNull(GameObject.Find("Root_Front"));
		Assert.NotNull(GameObject.Find("Mercs"));
		// The camera is still off just after OnClose and is expected on after one more frame's
		// Update.
		Assert.False(camera.enabled);
		Engine.Frame(0.02f);
		Assert.True(camera.enabled);
	}

	[Fact]
	public void TutorialSceneManagerLoadsLoginAdditively()
	{
		new GameObject("Tutorial").AddComponent<TutorialSceneManager>();

		// LoadLevelAdditive only sets the name, while LoadLevel would empty the scene. So Tutorial
		// still being found shows the additive load.
		Engine.Frame(0.02f);

		Assert.Equal("Login", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Tutorial"));
	}

	[Fact]
	public void TutorialHandResetsTheLineAndDrawsATenthOfASecondAfterTheEvent()
	{
		UI ui = new GameObject("UI").AddComponent<UI>();
		ui.Line.Add(Vector3.zero);
		TutorialHand hand = new GameObject("TutorialHand").AddComponent<TutorialHand>();
		FieldInfo drawLine = typeof(TutorialHand).GetField("m_drawLine", BindingFlags.Instance | BindingFlags.NonPublic);

		// Time.time is not reset between tests, so only the time elapsed counts. The message comes
		// 0.02 s into the test. After 0.05 s more the flag is still false; after 0.11 s it is
		// true, on either side of the tenth of a second.
		Engine.Frame(0.02f);
		hand.gameObject.SendMessage("ActivateLineDrawing");
		Engine.Frame(0.05f);

		Assert.Empty(ui.Line);
		Assert.False((bool)drawLine.GetValue(hand));
		Engine.Frame(0.06f);
		Assert.True((bool)drawLine.GetValue(hand));
	}

	[Theory]
	[InlineData("{1} left", "b left", 2)]
	[InlineData("{x} and {5} gone", " and  gone", 2)]
	[InlineData("no braces", "no braces", 2)]
	[InlineData("{0} left", "{0} left", 0)]
	public void GetParameterTextPutsTheParametersInPlace(string text, string expected, int count)
	{
		// GetRange(0, count) keeps the first count of a and b.
		Assert.Equal(expected, UILabelParameters.GetParameterText(text, new List<string> { "a", "b" }.GetRange(0, count)));
	}

	[Fact]
	public void TheDataKeepsItsValues()
	{
		// Round trip through XML text. XmlSerializer needs a public type with a parameterless
		// constructor and covers public read-write fields and properties.
		XmlSerializer serializer = new XmlSerializer(typeof(TextureSkinPair));
		StringWriter writer = new StringWriter();
		serializer.Serialize(writer, new TextureSkinPair { TextureName = "Knight", SkinName = "Gold" });
		TextureSkinPair pair = (TextureSkinPair)serializer.Deserialize(new StringReader(writer.ToString()));

		Assert.Equal("Knight", pair.TextureName);
		Assert.Equal("Gold", pair.SkinName);
		// A new TerritoryChoice is expected to default to Available true and LevelMin 1.
		Assert.True(new TerritoryChoice().Available);
		Assert.Equal(1, new TerritoryChoice().LevelMin);
	}
}
