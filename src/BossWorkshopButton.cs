/*
 * Switches a workshop button between usable and locked through its collider and lock object, and
 * on the first call shrinks the inventory panel and shifts the tone sprite and right arrow.
 */
using UnityEngine;

public class BossWorkshopButton : MonoBehaviour {

	public GameObject Grid;
	public UIPanel InventoryPanel;
	public UISprite ToneSprite;
	 
	public GameObject RightArrow;
	public GameObject Lock;
	private bool m_initialise;
	private bool m_enable;
	
	public void Enable(bool enable){
		// Runs once, so repeat calls don't keep shrinking and shifting the layout.
		if(!m_initialise){
			m_initialise = true;
			InventoryPanel.transform.localPosition += new Vector3(50f,0f,0f);
			Vector4 clip = InventoryPanel.clipRange;
			clip.z -= 100f;
			InventoryPanel.clipRange = clip;
			// Dividing by the x scale turns 100 panel units into sprite width; at scale 2 the
			// width drops by 50.
			ToneSprite.width -= (int)(100f / ToneSprite.transform.localScale.x);
			ToneSprite.transform.localPosition += new Vector3(100f,0f,0f);
			RightArrow.transform.localPosition -= new Vector3(200f,0f,0f);
		}
		m_enable = enable;
		this.collider.enabled = enable;
		if(enable){
			Lock.SetActive(false);
		} else {
			Lock.SetActive(true);
		}
	}
}
