using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class SettingsPage : Popup
{
	public GameObject m_buttonsContent;
	public GameObject m_restoreContent;
	public GameObject m_restoredContent;
	public GameObject m_restoreFailedContent;

	public ToggleButton m_audioButton;

	Coroutine m_restoreRoutine;

	private string m_urlIOS = "https://itunes.apple.com/app/space-frontier/id1252963998";
	private string m_urlAndroid = "https://play.google.com/store/apps/details?id=com.telbetor.spacefrontier";

	private void Start()
	{
		m_audioButton.SetState(SaveData.AudioEnabled());
	}

	public void RateThisApp()
	{
		// Platforms other than iOS and Android also open the iOS store page.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL(m_urlIOS);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL(m_urlAndroid);
		}
		else
		{
			Application.OpenURL(m_urlIOS);
		}
	}

	void OnEnable()
	{
		// Subscribed only while enabled, so a restore result that arrives while the page is
		// disabled is not shown.
		IAPManager.OnRestoredPurchases += OnRestoredPurchases;
		IAPManager.OnRestoredFailed += OnRestoredFailed;
	}

	void OnDisable()
	{
		IAPManager.OnRestoredPurchases -= OnRestoredPurchases;
		IAPManager.OnRestoredFailed -= OnRestoredFailed;
	}

	public override void Open()
	{
		base.Open();
		m_buttonsContent.SetActive(true);
		m_restoreContent.SetActive(false);
		m_restoredContent.SetActive(false);
		m_restoreFailedContent.SetActive(false);
	}

	public override void Close()
	{
		// Stops a pending AfterRestore so it cannot reopen the page after it closes.
		if(m_restoreRoutine != null)
			StopCoroutine(m_restoreRoutine);

		base.Close();
	}

	public void RestorePurchases()
	{
		IAPManager.Instance.RestorePurchases();
		m_buttonsContent.SetActive(false);
		m_restoreContent.SetActive(true);
	}

	void OnRestoredPurchases()
	{
		m_restoreContent.SetActive(false);
		m_restoredContent.SetActive(true);
		// Either outcome is shown for 1.25 s, then Open resets the page to its buttons.
		m_restoreRoutine = StartCoroutine(AfterRestore());
	}

	void OnRestoredFailed()
	{
		m_restoreContent.SetActive(false);
		m_restoreFailedContent.SetActive(true);
		m_restoreRoutine = StartCoroutine(AfterRestore());
	}

	IEnumerator AfterRestore()
	{
		yield return new WaitForSeconds(1.25f);
		Open();
	}

	public void ToggleAudio()
	{
		AudioManager.SetAudioState(!SaveData.AudioEnabled(), true);
		// The button follows the value read back from SaveData after the change, not the value
		// requested.
		m_audioButton.SetState(SaveData.AudioEnabled());
	}
}
