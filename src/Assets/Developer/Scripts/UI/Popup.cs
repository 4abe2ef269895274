using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Popup : MonoBehaviour 
{
	public GameObject m_content;
	public Animation m_animator;
	public bool m_hideOnStart;

	[Header("If not set, default: \"PopupAppear\" / \"PopupDisappear\"")]
	public AnimationClip m_appearAnimation;
	public AnimationClip m_disappearAnimation;

	private Coroutine m_onGoingRoutine;

	private void Start()
	{
		if(m_hideOnStart)
		{
			m_content.SetActive(false);
		}
	}

	public virtual void Open()
	{
		m_content.SetActive(true);
		PopupManager.Instance.SetPopupActing(true); // Prevent pops while Popup is acting

		if(m_animator)
		{
			if(m_appearAnimation)
				m_animator.Play(m_appearAnimation.name);
			else m_animator.Play("PopupAppear");
		}

		// Stops an earlier open or close, so its final step cannot run later and, for example,
		// hide content that was just opened.
		StopOnGoingRoutine();
		m_onGoingRoutine = StartCoroutine(OpenSequence());
	}

	IEnumerator OpenSequence()
	{
		if(m_animator)
		{
			// Without an Animation, the acting flag clears at once, inside StartCoroutine.
			while(m_animator.isPlaying)
			{
				yield return null;
			}
		}

		PopupManager.Instance.SetPopupActing(false);
	}

	public virtual void Close()
	{
		PopupManager.Instance.SetPopupActing(true);

		if(m_animator)
		{
			if(m_disappearAnimation)
				m_animator.Play(m_disappearAnimation.name);
			else m_animator.Play("PopupDisappear");
		}

		StopOnGoingRoutine();
		m_onGoingRoutine = StartCoroutine(CloseSequence());
	}

	IEnumerator CloseSequence()
	{
		if(m_animator)
		{
			while(m_animator.isPlaying)
			{
				yield return null;
			}
		}

		PopupManager.Instance.SetPopupActing(false);
		// Content is hidden only after the disappear animation has finished.
		m_content.SetActive(false);
	}

	void StopOnGoingRoutine()
	{
		if(m_onGoingRoutine != null)
			StopCoroutine(m_onGoingRoutine);
	}
}
