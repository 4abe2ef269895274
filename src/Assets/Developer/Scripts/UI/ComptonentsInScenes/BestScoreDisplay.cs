using UnityEngine;
using UnityEngine.UI;

public class BestScoreDisplay : MonoBehaviour 
{
	public GameObject m_content;
	public Text m_scoreText;

	private void Start()
	{
		UpdateScoreText();
	}

	public void Hide()
	{
		m_content.SetActive(false);
	}

	public void Show()
	{
		// Refreshed before showing, so a best score saved while hidden still appears.
		UpdateScoreText();
		m_content.SetActive(true);
	}

	public void UpdateScoreText()
	{
		m_scoreText.text = SaveData.GetBestScore().ToString();
	}
}
