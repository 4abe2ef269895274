using UnityEngine;
using UnityEngine.UI;

public class Rocket : SingletonBehaviour<Rocket>
{
	public Image[] m_enginePieces;

	public void InitializeEngines(CustomizationItem item)
	{
		int engineCount = SaveData.GetEngineCount();

		for(int i = 0; i < m_enginePieces.Length; i++)
		{
			m_enginePieces[i].gameObject.SetActive(i < engineCount);
			m_enginePieces[i].color = item.Color;
		}
	}
}
