/*
 * Drives a hovering mercenary that clears dalle traps near its squad. Each frame UpdateInternal
 * bobs the sprite and eases its height. While idle, it looks for a disableable dalle within
 * DetectionRange while the squad's centre of mass is within MaxAreaEffectLength. If it finds one,
 * it takes the nearest and starts riveting, which makes it invulnerable and unfocusable and raises
 * it. Once the riveting timer passes 0.5, a coroutine disables and rivets that dalle, then either
 * chains to the next dalle or marks the shot done so the unit ends riveting and drifts back down.
 * A ground shadow follows it and fades while it works.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class MercenaryAntiDalleInfos : MercenaryBehaviorInfos
{
	public int Life = 200;
	public float DetectionRange = 100.0f;
	public float HeightFromGround = 2.0f;
	public float MaxAreaEffectLength = 20.0f;
	public float ShootingDistance = 2.0f;
	public float SpeedAction = 1.0f;
	public float SpeedBack = 1.25f;
}

public class MercenaryAntiDalle : Mercenary
{
	/// <summary>
	/// Riveting cycle: None while rising, Shooting while the coroutine runs, then ShootDone, which
	/// ends the riveting on the next update.
	/// </summary>
	enum AntiMineState
	{
		None,
		Shooting,
		ShootDone
	}

	public MercenaryAntiDalleInfos	Infos;

	float							m_lastDistance		= 0;
	Camera							m_mainCamera		= null;
	float							m_zoomInit			= 0.0f;
	bool							m_initialized		= false;

	DalleTrapFieldBehavior			m_dallesToDestroy	= null;
	/// <summary>
	/// Copy of DalleTrapFieldBehavior.DalleList taken once at initialization, so dalles added to
	/// that list later are not scanned.
	/// </summary>
	List<DalleTrapFieldBehavior>	m_dalles;

	bool							m_isRiveting		= false;
	float							m_rivetingTimer		= 0.0f;
	AntiMineState					m_state				= AntiMineState.None;

	float							m_flyingTimer		= 0.0f;
	
	GameObject						m_shadow			= null;

	float							m_targetY			= 0.0f;
	float							m_currentY			= 0.0f;
	float							m_ySpeed			= 5.0f;

	GameObject						m_preparingShoot	= null;

	public override int GetInitialLife()
	{
		return Infos.Life;
	}

	void InitializeMercenary()
	{
		m_initialized = true;
		m_moveAnimationEnabled = false;
		
		m_mainCamera						= GameObject.Find("Main Camera").camera;
		m_zoomInit							= 15.0f;
		m_dalles							= new List<DalleTrapFieldBehavior>(DalleTrapFieldBehavior.DalleList);
		m_shadow							= GameObjectExtension.Instantiate("ShadowCircle", Position, Quaternion.Euler(30.0f, 45.0f, 0.0f)) as GameObject;
	}
	/// <summary>
	/// Normal targeting and shooting are suppressed while riveting, so the unit only acts on dalles
	/// then.
	/// </summary>
	public override void FindTarget(List<Squad> squadsInRange)
	{
		if (m_isRiveting == false)
        {
			base.FindTarget(squadsInRange);
		}
	}
	public override void Shoot()
	{
		if (m_isRiveting == false)
        {
			base.Shoot();
		}
	}
	void StartRiveting()
	{
		m_isRiveting		= true;
		m_rivetingTimer		= 0.0f;
		m_flyingTimer		= 0.0f;
		m_state				= AntiMineState.None;
		Invulnerable		= true;
		Focusable			= false;
	}

	void EndRiveting()
	{
		Invulnerable		= false;
		Focusable			= true;

		m_rivetingTimer		= 0.5f;
		m_isRiveting		= false;
	}

	/// <summary>
	/// Invulnerable means riveting. With the default HeightFromGround of 2, a riveting timer of 0.5
	/// gives sin(π/2)·3 + 2 = 5 plus the bob. After EndRiveting the timer is 0.5, and the other
	/// branch also gives 3·0.5/0.5 + 2 = 5, so the height has no jump.
	/// </summary>
	void UpdateFly()
	{

		if (this.Invulnerable)
        {
			m_targetY  = Mathf.Sin(m_rivetingTimer * (float)Math.PI) * 3 + this.Infos.HeightFromGround + Mathf.Sin(m_flyingTimer * (float)Math.PI)*0.5f;
		}
        else
        {
			m_targetY  = Mathf.Sin(m_flyingTimer * (float)Math.PI) * 0.5f + this.Infos.HeightFromGround + 3 * m_rivetingTimer / 0.5f;
		}
        UpdateY();
	}

	public override bool UpdateInternal(bool stopMove)
	{
		if (m_initialized == false)
        {
			InitializeMercenary();
		}

		if (IsDead == true)
        {
			return base.UpdateInternal(stopMove);
		}

		m_flyingTimer += Time.deltaTime;
		UpdateFly();

		if (m_isRiveting == false)
        {
			// The timer decays at half of deltaTime, so from 0.5 the unit sinks back to
			// HeightFromGround in about one second.
			if (m_rivetingTimer > 0.0f && m_state != AntiMineState.Shooting )
            {
				m_rivetingTimer -= Time.deltaTime*0.5f;
			}


			if (DalleInRange() == true)
            {
				GetDallesInRange();
				StartRiveting();
				TweenAlpha.Begin(m_shadow, 0.23f, 0.33f);
			}
			return base.UpdateInternal(stopMove);
		}

		Vector3 newOffset = Vector3.zero;

		// Near the top of the climb the bob runs at double speed, except while shooting, and is
		// also added directly to the sprite.
		if (m_rivetingTimer > 0.4f)
        {
			if (m_state != AntiMineState.Shooting )
            {
				m_flyingTimer += Time.deltaTime;
			}
			newOffset.y = Mathf.Sin(m_flyingTimer * (float)Math.PI) * 0.5f;
		}

		Sprite.SetPosition(Position + this.DrawingOffset + newOffset, false);

		// With a rise of 5·deltaTime, the timer goes from 0 to past 0.5 in roughly 0.1 s. It then
		// holds, because the Shooting branch returns before the increment.
		if (m_rivetingTimer > 0.5f && m_state == AntiMineState.None)
        {
			m_state = AntiMineState.Shooting;
			CommonLoader.Instance.StartCoroutine(ShootEnumerator());

			return base.UpdateInternal(stopMove);
		}
        else if (m_state == AntiMineState.Shooting)
        {
			return base.UpdateInternal(stopMove);
		}
		m_rivetingTimer += Time.deltaTime * 5; // faire progresser l'animation
		
		// The timer gets one more step here, and EndRiveting then sets it back to 0.5 for the
		// descent.
		if (m_state == AntiMineState.ShootDone)
        {
			EndRiveting();
		}

		return base.UpdateInternal(stopMove);
	}

	void UpdateY()
	{
		float deltaY = m_targetY - m_currentY;
		// Speed scales with the gap but stays between 5 and 15. A gap of 0.2 moves at 5, and a gap
		// of 3 moves at 15. When the next step would overshoot, the height snaps to the target.
		m_ySpeed = Mathf.Clamp(Mathf.Abs(deltaY * 10),5,15);
		float yMove = m_ySpeed * Time.deltaTime;

		if (Mathf.Abs(deltaY) > Mathf.Abs(yMove))
        {
			m_currentY += Mathf.Sign(deltaY) * yMove;
		}
        else
        {
			m_currentY = m_targetY;
		}

		this.DrawingOffset = new Vector3(this.DrawingOffset.x, m_currentY, this.DrawingOffset.z);
	}

	public override void LateUpdate()
	{
		if (m_shadow != null)
        {
			// The shadow stays at a fixed height of 0.5 under the unit, whatever its hover height.
			m_shadow.transform.position = new Vector3(Position.x, 0.5f, Position.z);
		}
	}

	IEnumerator ShootEnumerator()
	{
		// With no target the riveting ends at once.
		if (m_dallesToDestroy == null)
        {
			ResetLineSquad();
			yield break;
		}

		// The target's distance is checked again because the unit may have moved since it was
		// picked.
		if ((m_dallesToDestroy.transform.position - Position).sqrMagnitude < Infos.DetectionRange * Infos.DetectionRange)
		{
			m_speedBoost = Infos.SpeedAction;

			m_dallesToDestroy.DisableSelf();

			AudioController.Play("Gui_Click_Gen");

			this.Animations.Add(new UnitAnimationExpulse(	"PrepareShoot",
																		0.2f,0.6f,
																		10.0f,
																		0.0f,1.0f ));
			yield return new WaitForSeconds(0.16f);

            DailyQuestSingleton.Instance.PushDailyQuest("M3024", 1);
			if (m_dallesToDestroy != null)
			{
				m_dallesToDestroy.Rivet();
			}

            // If another dalle qualifies, StartRiveting resets the state to None, so the whole
            // rise-and-shoot cycle repeats without a descent.
            if (DalleInRange() == true)
            {
                GetDallesInRange();
                StartRiveting();
                yield break;
            }
			else
			{
				m_dallesToDestroy = null;
			}
		}
        else
        {
            Debug.Log("too far");
			m_dallesToDestroy = null;
		}
		if (m_isReseting == false)
        {
			ResetLineSquad();
		}
	}

    private bool m_isReseting = false;
	void ResetLineSquad()
	{
		m_isReseting = true;
		
		// Setting ShootDone lets the next UpdateInternal call EndRiveting. The shadow fades back
		// to full opacity over 0.3 s.
		m_state = AntiMineState.ShootDone;

		TweenAlpha.Begin(m_shadow, 0.3f, 1.0f);
		m_isReseting = false;
		m_speedBoost = 1.0f;
	}
	
	/// <summary>
	/// Distances are compared squared. The squad check does not depend on the dalle, so a squad
	/// outside MaxAreaEffectLength blocks every match.
	/// </summary>
	bool DalleInRange()
	{
		foreach (DalleTrapFieldBehavior dalle in m_dalles)
        {
			if (dalle == null || dalle.Disableable == false)
            {
				continue;
			}
			
			Vector3 delta = dalle.transform.position - Position;
			if (delta.sqrMagnitude < Infos.DetectionRange * Infos.DetectionRange)
			{
                Vector3 deltaSquadToMerc = Squad.CenterOfMass - Position;
                if (deltaSquadToMerc.sqrMagnitude < Infos.MaxAreaEffectLength * Infos.MaxAreaEffectLength)
                {
				    return true;
                }
			}
		}

		return false;
	}
	
	/// <summary>
	/// Keeps the closest qualifying dalle, storing its squared distance in m_lastDistance.
	/// </summary>
	void GetDallesInRange()
	{
		m_lastDistance = float.MaxValue;
		foreach (DalleTrapFieldBehavior dalle in m_dalles)
        {
			if (dalle == null || dalle.Disableable == false)
            {
				continue;
			}
			
			float distDalleToMerc = (dalle.transform.position - Position).sqrMagnitude;
			if (distDalleToMerc < Infos.DetectionRange * Infos.DetectionRange)
            {
                Vector3 deltaSquadToMerc = Squad.CenterOfMass - Position;
                if (deltaSquadToMerc.sqrMagnitude < Infos.MaxAreaEffectLength * Infos.MaxAreaEffectLength)
                {
                    if (distDalleToMerc < m_lastDistance)
                    {
				        m_dallesToDestroy		= dalle;
                        m_lastDistance          = distDalleToMerc;
                    }
                }
			}
		}
	}

    /// <summary>
    /// The shadow is a separate object, so it is hidden on death and shown again on revive.
    /// </summary>
    protected override void InternalKill()
    {
        m_shadow.SetActive(false);
        base.InternalKill();
    }

    public override void ReviveCallBack()
    {
        m_shadow.SetActive(true);
        base.ReviveCallBack();
    }
}
