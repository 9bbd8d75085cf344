/*
 * Each test launches an arrow, breath or magic bolt from a Player at x 0 at a Monster at x 3 with
 * 100 hp, advances the host with Run, and checks the projectile's position, the monster's hp and
 * any StatusEffect a hit adds. Random.InitState fixes the seed first wherever a poison or stun
 * chance decides the outcome.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class CombatTests : Scene
{
	/// <summary>
	/// A hit from this range is checked as an hp loss of 8 to 12, so one hit leaves 88 to 92 and
	/// two leave 76 to 84.
	/// </summary>
	static readonly float[] damage = { 8, 12 };
	readonly Player own;
	readonly Monster target;

	public CombatTests()
	{
		own = Add<Player>();
		target = Add<Monster>(3);
		target.hp = 100;
	}

	StatusEffect Effect()
	{
		return target.GetComponent<StatusEffect>();
	}

	static string Spoken()
	{
		return Object.FindObjectOfType<Monologue>().text.text;
	}

	[Fact]
	public void ArrowFliesToItsTargetAndHits()
	{
		PrjArrow arrow = PrjArrow.Make("arrow", own, target, damage);
		Run(0.3f);
		// Run(0.3f) steps 9 frames of 1/30 s, so reaching 1.8 means the arrow moves 6 units a
		// second and arrives at x 3 after 0.5 s.
		Assert.Equal(1.8f, arrow.x, 3);
		Assert.Equal(100, target.hp);
		Run(0.3f);
		Assert.False(arrow);
		Assert.InRange(target.hp, 88, 92);

		float hp = target.hp;
		bool hit = false;
		// Given a callback, the arrow's arrival runs it and the monster's hp stays unchanged.
		PrjArrow.Make("arrow", own, target, damage, () => hit = true);
		Run(0.6f);
		Assert.True(hit);
		Assert.Equal(hp, target.hp);
	}

	[Fact]
	public void PoisonArrowPoisonsOnALuckyHit()
	{
		Random.InitState(1);
		PrjArrow.PoisonArrow("arrow", own, target, damage);
		Run(0.6f);
		Assert.Equal(new float[] { 4, 5 }, Effect().data);
		float hp = target.hp;
		Run(4.1f);
		// The poison takes 20 hp, which equals 4 × 5, and the effect ends within 4.1 s.
		Assert.Equal(hp - 20, target.hp);
		Assert.False(Effect());
	}

	[Fact]
	public void ArrowItemGivesItsDamageIndexAndPoison()
	{
		Arrow poisoned = (Arrow)Item.Make(3, 2, 0, false);
		PrjArrow arrow = PrjArrow.Make("arrow", own, target, poisoned);
		Assert.Equal(poisoned.damage, arrow.damage);
		// Made with 2 as the second argument, this arrow carries index -1 and poison data 6, 6;
		// the one made with 1 below gets index 1 and no poison.
		Assert.Equal(2 - 3, arrow.itemIndex);
		Run(0.6f);
		Assert.Equal(new float[] { 6, 6 }, Effect().data);
		Object.Destroy(Effect());

		Assert.Equal(1, PrjArrow.Make("arrow", own, target, (Arrow)Item.Make(3, 1, 0, false)).itemIndex);
		Run(0.6f);
		Assert.InRange(target.hp, 76, 84);
		Assert.False(Effect());
	}

	[Fact]
	public void BreathFliesAtSpeed3AndStunsOrPoisons()
	{
		PrjBreath breath = PrjBreath.Make("breath", own, target, damage);
		Run(0.5f);
		// 1.5 after 0.5 s is 3 units a second, so the breath reaches x 3 at 1 s, within the next
		// 0.6 s.
		Assert.Equal(1.5f, breath.x, 3);
		Run(0.6f);
		Assert.InRange(target.hp, 88, 92);

		Random.InitState(1);
		PrjBreath.IceBreath(own, target, damage);
		Run(1.1f);
		Assert.Equal("Stun", Effect().effect);
		Run(1);
		Assert.False(Effect());

		PrjBreath.PoisonBreath(own, target, new float[] { 9, 12 });
		Run(1.1f);
		Assert.Equal(new float[] { 5, 3 }, Effect().data);
	}

	[Fact]
	public void HolyBoltHurtsOnlyTheUndead()
	{
		target.racetype = 2;
		PrjMagic.HolyBolt(own, target, damage);
		Run(1.1f);
		Assert.InRange(target.hp, 88, 92);
		float hp = target.hp;

		target.racetype = 1;
		PrjMagic.HolyBolt(own, target, damage);
		Run(1.1f);
		Assert.Equal(hp, target.hp);
		Assert.Equal(Res.GetString(103), Spoken());

		Object.Destroy(Object.FindObjectOfType<Monologue>().gameObject);
		PrjMagic.HolyBolt(target, own, damage);
		Run(1.1f);
		Assert.Equal(Res.GetString(103), Spoken());
		Assert.Empty(Object.FindObjectsOfType<PrjMagic>());
	}

	[Fact]
	public void WeddingBoltEndsOnlyMonster31()
	{
		Monster other = Add<Monster>(3);
		other.hp = 100;
		target.index = 31;
		PrjMagic.WeddingBolt(own, target, null);
		// Only the monster with index 31 is destroyed; the other keeps its 100 hp.
		PrjMagic.WeddingBolt(own, other, null);
		Run(1.1f);
		Assert.False(target);
		Assert.Equal(100, other.hp);
		Assert.Equal(Res.GetString(103), Spoken());
	}

	[Fact]
	public void MagicPoisonArrowOnlyPoisons()
	{
		PrjMagic.PoisonArrow(own, target, new float[] { 2, 7 });
		Run(1.1f);
		Assert.Equal(100, target.hp);
		Run(2);
		// No damage on arrival, then 14 hp lost within 2 s, which equals 2 × 7.
		Assert.Equal(86, target.hp);
	}

	[Fact]
	public void PotAndStockBlocksOpenTheirBoxes()
	{
		Add<Stock>();
		Add<FlowerpotBox>();
		PotBlock pot = Add<PotBlock>();
		StockBlock stock = Add<StockBlock>();
		// The asserts below show entries with 4, 13 and 3 shifted by 16 opening as Potion, Herb
		// and Arrow.
		pot.list.AddRange(new[] { 4 << 16 | 1 << 8, 13 << 16 | 1 << 8 });
		stock.list.Add(3 << 16 | 1 << 8);

		own.target = pot;
		Assert.True(pot.AttackedBy(own));
		Assert.Null(own.target);
		own.target = stock;
		Assert.True(stock.AttackedBy(own));
		Assert.True(stock.AttackedBy(own));
		Assert.Null(own.target);
		Assert.Equal(new[] { "Potion", "Herb" }, FlowerpotBox.a.GetChildAll().Select(go => go.GetComponent<ItemSlot>().item.name));
		Assert.Equal(new[] { "Arrow" }, Stock.a.GetChildAll().Select(go => go.GetComponent<ItemSlot>().item.name));
	}

	[Fact]
	public void DeadTargetsAndFailedChancesGiveNoEffect()
	{
		Character dead = Add<Character>(3);
		Random.InitState(1);
		PrjArrow.PoisonArrow("arrow", own, dead, damage);
		Run(0.6f);
		Assert.Equal(0, dead.hp);
		Assert.False(dead.GetComponent<StatusEffect>());

		// Seed 2 makes both the poison and the stun chances fail, so the two hits only take hp.
		Random.InitState(2);
		PrjArrow.PoisonArrow("arrow", own, target, damage);
		PrjBreath.IceBreath(own, target, damage);
		Run(1.1f);
		Assert.InRange(target.hp, 76, 84);
		Assert.False(Effect());
	}
}
