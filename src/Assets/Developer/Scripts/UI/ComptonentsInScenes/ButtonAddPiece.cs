using UnityEngine;
using UnityEngine.UI;

public class ButtonAddPiece : MonoBehaviour 
{
	public Text m_priceText;
	public Image m_coinIcon;

	public Color m_textDisabledColor;
	public Color m_iconDisabledColor;
	public Color m_textEnabledColor;

	public GameObject m_tutorial;

	public void Start() 
	{
		// At 18 engines the button hides itself, and no piece price is looked up.
		if(SaveData.GetEngineCount() >= 18) // Max engine count
		{
			gameObject.SetActive(false);
			return;
		}

		m_priceText.text = ResourceManager.GetNextPiecePrice().ToString();

		// Check if we have enough money
		if(!ResourceManager.HasEnoughCoins(ResourceManager.GetNextPiecePrice()))
		{
			m_priceText.color = m_textDisabledColor;
			m_coinIcon.color = m_iconDisabledColor;
		}
		else
		{
			m_priceText.color = m_textEnabledColor;
			m_coinIcon.color = Color.white;
		}
		CheckTutorial();
	}

	void CheckTutorial()
	{
		if(m_tutorial == null)
			return;
		
		int engineCount = SaveData.GetEngineCount();

		m_tutorial.SetActive(false);
		// The hint shows only at the starting count of 5 engines, and only when the next piece is
		// affordable.
		if(ResourceManager.HasEnoughCoins(ResourceManager.GetNextPiecePrice()) && engineCount == 5)
		{
			m_tutorial.SetActive(true);
		}
		
	}

	public void AddPiece()
	{
		if(ResourceManager.HasEnoughCoins(ResourceManager.GetNextPiecePrice()))
		{
			// Coins are charged at the current count's price before the count goes up.
			ResourceManager.DeductCoins(ResourceManager.GetNextPiecePrice());

			int engineCount = SaveData.GetEngineCount();
			SaveData.SaveEngineCount(engineCount + 1);

			ExplosionFlash.Instance.Flash();

			Rocket.Instance.InitializeEngines(SaveData.GetLastUsedCustomizationItem());
			RocketTower.Instance.SetScale();

			AudioManager.Instance.PlaySFX(AudioManager.Instance.Clips.rocketConstruct);
			RocketEffects.Instance.PlayConstructParticle();

			// Rerunning Start reprices the button for the new count and hides it once the count
			// reaches 18.
			Start(); // Refresh this button

			IngameUIManager.Instance.MainPage.Start();
			IngameUIManager.Instance.CheckColonization();
			IngameUIManager.Instance.UpdateEnginePieceTexts();

			if(m_tutorial != null) m_tutorial.SetActive(false);
		}


	}
}
