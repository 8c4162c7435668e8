// The engine's part: the scene, the calls of the screens that aren't here, and two seconds of frames.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Creates the object already switched off. GameObject.Find skips inactive objects, so these
// objects can be reached only through the references kept in DisabledManager's list or in
// LevelCreation's fields.
GameObject Hidden(string name)
{
	GameObject go = new GameObject(name);
	go.SetActive(false);
	return go;
}

new GameObject("Main Camera").AddComponent<Camera>();
new GameObject("CommonLoader").AddComponent<CommonLoader>();
// The line starts with one point, so the printed point count shows whether anything cleared it.
new GameObject("UI").AddComponent<UI>().Line.Add(Vector3.zero);
// FrontUI, Root_Front and Mercs start hidden and listed, so DisabledManager.EnabledObject can find
// each one by name and switch it back on.
new GameObject("DisabledManager").AddComponent<DisabledManager>().DisabledObjects.AddRange(new[] { Hidden("FrontUI"), Hidden("Root_Front"), Hidden("Mercs") });
LevelCreation level = new GameObject("LevelCreation").AddComponent<LevelCreation>();
level.Shop = new GameObject("Shop");
level.Collection = Hidden("Collection");
level.Workshop = Hidden("Workshop");
Camera camera = new GameObject("CreationCamera").AddComponent<Camera>();
camera.gameObject.AddComponent<CreationCameraUpdater>();
// The flag is static, so every CreationCameraUpdater shares it. Each one copies the flag's
// negation into its camera's enabled on every Update, so this camera goes off from the first
// frame.
CreationCameraUpdater.DisableCamera = true;
BossWorkshopButton button = new GameObject("BossWorkshopButton").AddComponent<BossWorkshopButton>();
button.gameObject.AddComponent<Collider>();
button.InventoryPanel = new GameObject("InventoryPanel").AddComponent<UIPanel>();
button.ToneSprite = new GameObject("ToneSprite").AddComponent<UISprite>();
button.ToneSprite.width = 300;
button.RightArrow = new GameObject("RightArrow");
button.Lock = new GameObject("Lock");
// The tag lets FindGameObjectWithTag reach this BoosterArea. Its Boosters list stays empty, so
// BoosterCount gives zero.
new GameObject("BoosterMacroManager") { tag = "BoosterMacroManager" }.AddComponent<BoosterArea>();
UITexture fakeTexture = new GameObject("FakeTexture").AddComponent<UITexture>();
fakeTexture.alpha = 0f;
GameObject shop = new GameObject("ShopListeners");
ShopCurrencyPageListener[] listeners = { shop.AddComponent<CollectionShopListener>(), shop.AddComponent<MercenaryShopListener>() };
new GameObject("TutorialSceneManager").AddComponent<TutorialSceneManager>();
TutorialHand hand = new GameObject("TutorialHand").AddComponent<TutorialHand>();
Squad squad = new GameObject("Squad").AddComponent<Squad>();
squad.AddUnit(new Unit());
MercenaryAntiDalle mercenary = new MercenaryAntiDalle { Infos = new MercenaryAntiDalleInfos() };
squad.AddUnit(mercenary);
foreach (float x in new[] { 10f, 30f })
{
	new GameObject("Dalle").AddComponent<DalleTrapFieldBehavior>().transform.position = new Vector3(x, 0f, 0f);
}
SquadPrepareShoot node = new SquadPrepareShoot("Laser", "Closest");
// An assignment expression yields the value it stores, so parameters and the label's Parameters
// are the same list, holding "3".
List<string> parameters = new GameObject("Label").AddComponent<UILabelParameters>().Parameters = new List<string> { "3" };

// This first frame sends Start, then Update, then LateUpdate to every active, enabled
// MonoBehaviour, before the button and the listeners are called.
Engine.Frame(0.02f);
button.Enable(false);
button.Enable(true);
// The collection listener closes first and the mercenary listener second, in array order.
Array.ForEach(listeners, listener => listener.OnClose());
hand.gameObject.SendMessage("ActivateLineDrawing");
// Together with the frame above, this makes 100 frames of 0.02 s, two seconds in all.
for (int frame = 1; frame < 100; frame++)
{
	Engine.Frame(0.02f);
}

Console.WriteLine($"BossWorkshopButton: panel x {button.InventoryPanel.transform.position.x}, tone width {button.ToneSprite.width}, arrow x {button.RightArrow.transform.position.x}, lock {button.Lock.activeSelf}");
Console.WriteLine($"CollectionShopListener: FakeTexture alpha {fakeTexture.alpha}, Collection {level.Collection.activeSelf}");
Console.WriteLine($"MercenaryShopListener: Mercs {GameObject.Find("Mercs") != null}, creation camera {camera.enabled}");
Console.WriteLine($"TutorialSceneManager: loaded {Application.loadedLevelName}, Main Camera kept {GameObject.Find("Main Camera") != null}");
// m_drawLine is private, so it is read by reflection.
Console.WriteLine($"TutorialHand: line points {UI.Instance.Line.Count}, drawing {typeof(TutorialHand).GetField("m_drawLine", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hand)}");
// The Progress indexer throws KeyNotFoundException if M3024 was never pushed. The shadow's name is
// the one Instantiate gives to a copy of a resource named ShadowCircle.
Console.WriteLine($"MercenaryAntiDalle: height {mercenary.DrawingOffset.y:F2}, invulnerable {mercenary.Invulnerable}, plates left {DalleTrapFieldBehavior.DalleList.Count}, quest M3024 {DailyQuestSingleton.Instance.Progress["M3024"]}, shadow alpha {GameObject.Find("ShadowCircle(Clone)").GetComponent<TweenAlpha>().value}");
// Interpolation runs left to right, so node.Update runs before CurrentShootHandler is read, and
// the printed handler is the one after the update.
Console.WriteLine($"SquadPrepareShoot: {node.Update(squad)}, handler {mercenary.CurrentShootHandler}");
Console.WriteLine($"UILabelParameters: {UILabelParameters.GetParameterText("{0} boosters left", parameters)}");
Console.WriteLine($"TerritoryChoice: available {new TerritoryChoice().Available}, level min {new TerritoryChoice().LevelMin}");
