// Small working replacement for the NGUI members these scripts use.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

public class UISprite : MonoBehaviour
{
	public int width;
}

public class UITexture : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour { }

/// <summary>
/// Moves its alpha value to the one asked for over the duration, frame by frame.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
	public float value = 1f;
	float m_from;
	float m_to;
	float m_duration;
	float m_time;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.m_from = tween.value;
		tween.m_to = alpha;
		tween.m_duration = duration;
		tween.m_time = 0f;
		return tween;
	}

	void Update()
	{
		m_time += Time.deltaTime;
		value = Mathf.Lerp(m_from, m_to, m_time / m_duration);
	}
}
