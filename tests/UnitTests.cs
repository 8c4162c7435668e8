/*
 * xUnit tests of MercenaryAntiDalle and SquadPrepareShoot on the stub engine. Scene builds a
 * camera, a CommonLoader, a squad holding the mercenary at the origin and a mate at a chosen x,
 * and plates at given x positions. Frames advances time by 0.02 s per frame. The constructor
 * empties the scene before each test. The daily quest tally is a static singleton that is never
 * reset, so tests compare against its value read at the start.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UnitTests
{
	public UnitTests()
	{
		Application.LoadLevel("Test");
	}

	static MercenaryAntiDalle Scene(float mateX, params float[] plateXs)
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("CommonLoader").AddComponent<CommonLoader>();
		Squad squad = new GameObject("Squad").AddComponent<Squad>();
		MercenaryAntiDalle mercenary = new MercenaryAntiDalle { Infos = new MercenaryAntiDalleInfos() };
		squad.AddUnit(mercenary);
		// The mercenary stays at the origin, so the squad's CenterOfMass x is mateX / 2: a mate at
		// 100 gives 50.
		squad.AddUnit(new Unit { Position = new Vector3(mateX, 0f, 0f) });
		foreach (float x in plateXs)
		{
			new GameObject("Dalle").AddComponent<DalleTrapFieldBehavior>().transform.position = new Vector3(x, 0f, 0f);
		}
		return mercenary;
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame(0.02f);
		}
	}

	static int Quests()
	{
		// GetValueOrDefault gives 0 before any push, where the indexer would throw.
		return DailyQuestSingleton.Instance.Progress.GetValueOrDefault("M3024");
	}

	[Fact]
	public void MercenaryAntiDalleRivetsThePlatesInRangeClosestFirstAndLandsAgain()
	{
		MercenaryAntiDalle mercenary = Scene(0f, 30f, 10f);
		// Plates join DalleList in Awake order, so index 0 is the plate at 30 and index 1 the
		// plate at 10.
		DalleTrapFieldBehavior far = DalleTrapFieldBehavior.DalleList[0];
		DalleTrapFieldBehavior near = DalleTrapFieldBehavior.DalleList[1];
		int quests = Quests();

		// After 1 frame the mercenary is expected invulnerable and unfocusable. After 11 the near
		// plate is disabled, both plates remain and the drawing is above 3. After 21 the near
		// plate is gone and the quest is up by one. After 121 both plates are gone, the quest is
		// up by two and the mercenary is normal again.
		Frames(1);
		Assert.True(mercenary.Invulnerable);
		Assert.False(mercenary.Focusable);
		Frames(10);
		Assert.False(near.Disableable);
		Assert.True(far.Disableable);
		Assert.Equal(2, DalleTrapFieldBehavior.DalleList.Count);
		Assert.True(mercenary.DrawingOffset.y > 3f);
		Frames(10);
		Assert.Equal(new[] { far }, DalleTrapFieldBehavior.DalleList);
		Assert.Equal(quests + 1, Quests());
		Assert.True(mercenary.Invulnerable);
		GameObject shadow = GameObject.Find("ShadowCircle(Clone)");
		// The third argument compares the two values rounded to 3 decimals.
		Assert.Equal(0.33f, shadow.GetComponent<TweenAlpha>().value, 3);
		Frames(100);

		Assert.Empty(DalleTrapFieldBehavior.DalleList);
		Assert.Equal(quests + 2, Quests());
		Assert.False(mercenary.Invulnerable);
		Assert.True(mercenary.Focusable);
		Assert.Equal(1f, shadow.GetComponent<TweenAlpha>().value);
		Assert.Equal(0.5f, shadow.transform.position.y);
		// The riveting timer may stop one step below zero: 3 * 0.02 under the bob at most.
		Assert.InRange(mercenary.DrawingOffset.y, 1.5f - 0.06f, 2.5f);
	}

	[Fact]
	public void MercenaryAntiDalleLandsWhenItsPlateIsDestroyedBeforeTheShot()
	{
		MercenaryAntiDalle mercenary = Scene(0f, 10f);
		Frames(1);
		// In this engine Destroy removes the plate from DalleList at once, between two frames.
		Object.Destroy(GameObject.Find("Dalle"));

		Frames(100);

		Assert.False(mercenary.Invulnerable);
		Assert.True(mercenary.Focusable);
	}

	[Fact]
	public void MercenaryAntiDalleWhileRivetingNeitherTargetsNorShootsNorTakesHits()
	{
		MercenaryAntiDalle mercenary = Scene(0f, 10f);
		Squad enemies = new GameObject("Enemies").AddComponent<Squad>();
		Unit enemy = new Unit { Damage = 10 };
		enemies.AddUnit(enemy);
		Frames(1);

		// One frame in, the mercenary is riveting. Targeting is expected to find nothing, its shot
		// to do nothing, and the enemy's 10 damage not to land.
		mercenary.FindTarget(new List<Squad> { enemies });
		Assert.Null(mercenary.Target);
		mercenary.Target = enemy;
		mercenary.Damage = 10;
		mercenary.Shoot();
		enemy.Target = mercenary;
		enemy.Shoot();

		Assert.Equal(100, enemy.Life);
		// 200 is the life AddUnit gave the mercenary through GetInitialLife.
		Assert.Equal(200, mercenary.Life);
	}

	[Theory]
	[InlineData(0f, 150f)]
	[InlineData(100f, 10f)]
	public void MercenaryAntiDalleDoesNotRivetAPlateOutOfRangeOrFarFromItsSquad(float mateX, float plateX)
	{
		MercenaryAntiDalle mercenary = Scene(mateX, plateX);

		Frames(20);

		Assert.False(mercenary.Invulnerable);
		Assert.True(DalleTrapFieldBehavior.DalleList[0].Disableable);
	}

	[Fact]
	public void MercenaryAntiDalleKilledHidesItsShadowAndRevivedShowsIt()
	{
		MercenaryAntiDalle mercenary = Scene(0f);
		Squad enemies = new GameObject("Enemies").AddComponent<Squad>();
		Unit enemy = new Unit { Damage = 200 };
		enemies.AddUnit(enemy);
		Frames(1);

		mercenary.FindTarget(new List<Squad> { enemies });
		Assert.Same(enemy, mercenary.Target);
		enemy.Target = mercenary;
		// 200 damage takes 200 life to 0, which is dead, so InternalKill runs and the shadow is
		// expected gone.
		enemy.Shoot();
		Assert.True(mercenary.IsDead);
		Assert.Null(GameObject.Find("ShadowCircle(Clone)"));
		// Revive resets life to the initial 200, and the shadow is expected back.
		mercenary.ReviveCallBack();

		Assert.Equal(200, mercenary.Life);
		Assert.NotNull(GameObject.Find("ShadowCircle(Clone)"));
	}

	[Fact]
	public void SquadPrepareShootGivesEveryUnitTheShootHandler()
	{
		Squad squad = new GameObject("Squad").AddComponent<Squad>();
		squad.AddUnit(new Unit());
		squad.AddUnit(new Mercenary());
		SquadPrepareShoot node = new SquadPrepareShoot("Laser", "Closest");

		Assert.Equal(NodeState.Success, node.Update(squad));
		Assert.All(squad.Units, unit => Assert.Equal("Laser", unit.CurrentShootHandler));
		// The copy is expected to keep both strings given to the constructor.
		SquadPrepareShoot copy = (SquadPrepareShoot)node.Copy();
		Assert.Equal("Laser", copy.ShootType);
		Assert.Equal("Closest", copy.TargetFinderType);
	}
}
