using UnityEngine;

public class ToggleButton : MonoBehaviour
{
	public GameObject m_onContent;
	public GameObject m_offContent;

	public void SetState(bool on)
	{
		m_onContent.SetActive(on);
		m_offContent.SetActive(!on);
	}
}
