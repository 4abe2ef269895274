using UnityEngine;
using UnityEngine.UI;

public class IngameUIManager : SingletonBehaviour<IngameUIManager>
{
	public MainPage MainPage;
	public GameObject m_colonizationContent;
	public Text[] m_enginePieceTexts;

	public Popup m_welcomePopup;
	public Text m_welcomeCoinsText;

	private void Start()
	{
		CheckColonization();
		UpdateEnginePieceTexts();
	}

	public void CheckColonization()
	{
		m_colonizationContent.SetActive(GameManager.IsMarsEnabled());
	}

	public void UpdateEnginePieceTexts()
	{
		for(int i = 0; i < m_enginePieceTexts.Length; i++)
		{
			m_enginePieceTexts[i].text = SaveData.GetEngineCount() + " / 18";
		}
	}

	public void ShowWelcomePage()
	{
		int coins = ResourceManager.GetOfflineCoins();
		ResourceManager.AddCoins(coins);

		m_welcomeCoinsText.text = coins.ToString();
		PopupManager.Instance.OpenPopup(m_welcomePopup);
	}
}
