using System.Collections;
using UnityEngine;

public class ExplosionFlash : SingletonBehaviour<ExplosionFlash>
{
	public GameObject m_content;

	public void Flash()
	{
		StartCoroutine(FlashRoutine());
	}

	IEnumerator FlashRoutine()
	{
		m_content.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		m_content.SetActive(false);
	}
}
