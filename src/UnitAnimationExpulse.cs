using UnityEngine;

/// <summary>
/// Pushes the unit's drawing along x from from * distance to to * distance between start and end
/// seconds, then puts it back.
/// </summary>
public class UnitAnimationExpulse : UnitAnimation
{
	string	m_name;
	float	m_start;
	float	m_end;
	float	m_distance;
	float	m_from;
	float	m_to;
	float	m_time		= 0.0f;
	float	m_shift		= 0.0f;

	public UnitAnimationExpulse(string name, float start, float end, float distance, float from, float to)
	{
		m_name		= name;
		m_start		= start;
		m_end		= end;
		m_distance	= distance;
		m_from		= from;
		m_to		= to;
	}

	public override bool Update(Unit unit, float deltaTime)
	{
		m_time += deltaTime;
		bool over = m_time >= m_end;
		float shift = over ? 0.0f : Mathf.Lerp(m_from, m_to, (m_time - m_start) / (m_end - m_start)) * m_distance;
		unit.DrawingOffset += new Vector3(shift - m_shift, 0.0f, 0.0f);
		m_shift = shift;
		return over;
	}
}
