/*
 * A plain class, not a MonoBehaviour, that stands for a unit: its life, targeting, shooting and
 * updating are virtual. Its Squad calls UpdateInternal and LateUpdate on it each frame. Life at or
 * below zero counts as dead.
 */
using UnityEngine;
using System.Collections.Generic;

public class Unit
{
	public Squad						Squad;
	public Vector3						Position;
	public Vector3						DrawingOffset		{ get; set; }
	public UnitSprite					Sprite				= new UnitSprite();
	public List<UnitAnimation>			Animations			= new List<UnitAnimation>();
	public bool							Invulnerable;
	public bool							Focusable			= true;
	public int							Life;
	public int							Damage;
	public Unit							Target;
	public string						CurrentShootHandler;

	/// <summary>
	/// Scales the time given to animations: 2 plays them twice as fast.
	/// </summary>
	protected float						m_speedBoost		= 1.0f;
	protected bool						m_moveAnimationEnabled;

	public bool IsDead
	{
		get { return Life <= 0; }
	}

	public void SetCurrentShootHandler(string shootHandler)
	{
		CurrentShootHandler = shootHandler;
	}

	public virtual int GetInitialLife()
	{
		return 100;
	}

	/// <summary>
	/// The first focusable, living unit of the squads in range becomes the target.
	/// </summary>
	public virtual void FindTarget(List<Squad> squadsInRange)
	{
		Target = null;
		foreach (Squad squad in squadsInRange)
		{
			// Find returns the first match in list order, or null. So Target stays null when no
			// squad has a focusable, living unit.
			Target = squad.Units.Find(unit => unit.Focusable && unit.IsDead == false);
			if (Target != null)
			{
				return;
			}
		}
	}

	/// <summary>
	/// A hit on an invulnerable or dead target is lost.
	/// </summary>
	public virtual void Shoot()
	{
		if (Target == null || Target.Invulnerable || Target.IsDead)
		{
			return;
		}
		// Dead targets returned above, so InternalKill runs only on the hit that takes life from
		// above zero to zero or below. For example, 200 damage on 200 life leaves 0.
		Target.Life -= Damage;
		if (Target.IsDead)
		{
			Target.InternalKill();
		}
	}

	public virtual bool UpdateInternal(bool stopMove)
	{
		// RemoveAll drops each animation whose Update returns true this frame, meaning it is
		// finished. The result tells whether the unit is still alive.
		Animations.RemoveAll(animation => animation.Update(this, Time.deltaTime * m_speedBoost));
		return IsDead == false;
	}

	public virtual void LateUpdate()
	{
	}

	protected virtual void InternalKill()
	{
	}

	public virtual void ReviveCallBack()
	{
		// Uses the virtual GetInitialLife, so a subtype's override sets the revived life.
		Life = GetInitialLife();
	}
}
