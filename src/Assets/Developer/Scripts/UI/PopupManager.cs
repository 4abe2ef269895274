using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupManager : SingletonBehaviour<PopupManager> 
{
	/// <summary>
	/// Open popups; the top one is visible, and those beneath stay stacked while hidden.
	/// </summary>
	Stack m_popups;
	bool m_popupActing;

	private void Start()
	{
		m_popups = new Stack();
	}

	public void OpenPopup(Popup popup, bool popSelf = false)
	{
		// Requests made while a popup is animating are dropped, not queued.
		if(m_popupActing)
			return;

		bool opening = true;

		if(m_popups.Count > 0)
		{
			opening = false; // Instead of opening new popup, we close last one and THEN open the new popup

			ClosePrevious(popup);

			// popSelf removes the current top, so the new popup replaces it instead of stacking on
			// it.
			if(popSelf)
				m_popups.Pop();
		}

		if(!opening)
			return;

		PushPopup(popup);
	}

	void PushPopup(Popup popup)
	{
		m_popups.Push(popup);
		popup.Open();
	}

	public void CloseTopPopup()
	{
		if(m_popups.Count <= 0 || m_popupActing)
			return;
		
		Popup popup = (Popup)m_popups.Peek();
		popup.Close();
		// Popped at once while its close animation still runs; OpenPrevious waits for that
		// animation.
		m_popups.Pop();

		if(m_popups.Count > 0)
			OpenPrevious();
	}

	void OpenPrevious()
	{
		Popup popup = (Popup)m_popups.Peek();
		StartCoroutine(OpenPreviousRoutine(popup));
	}

	public void ClearPopupStack()
	{
		ClosePrevious();
		m_popups.Clear();
	}

	void ClosePrevious(Popup newPopup = null)
	{
		if(m_popups.Count <= 0)
			return;
		
		Popup popup = (Popup)m_popups.Peek();
		popup.Close(); // Used whenever we want to close previous Popup and open a new one

		if(newPopup)
			// Wait for last popup's exit routine to finish, then start open routine
			StartCoroutine(ClosePreviousRoutine(newPopup));
	}

	IEnumerator OpenPreviousRoutine(Popup popup)
	{
		while(m_popupActing)
		{
			yield return null;
		}

		popup.Open();
	}

	IEnumerator ClosePreviousRoutine(Popup popup)
	{
		while(m_popupActing)
		{
			yield return null;
		}

		PushPopup(popup);
	}

	public void SetPopupActing(bool state)
	{
		m_popupActing = state;
	}
}
