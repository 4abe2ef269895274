using UnityEngine;
using UnityEngine.UI;

public class MainPage : MonoBehaviour
{
	public Text m_coinText;

	public void Start()
	{
		m_coinText.text = ResourceManager.CurrentCoinAmount.ToString();
	}

	private void OnEnable()
	{
		ResourceManager.OnCoinAmountChanged += OnCoinAmountChanged;
	}

	private void OnDisable()
	{
		ResourceManager.OnCoinAmountChanged -= OnCoinAmountChanged;
	}

	void OnCoinAmountChanged(int change)
	{
		Start();
	}
}
