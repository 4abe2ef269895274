using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class PopupOpenButton : MonoBehaviour 
{
	[Header("Drag any Popup from the scene here:")]
	public Popup m_popup;

	private void Start()
	{
		GetComponent<Button>().onClick.AddListener(OpenPopup);
	}

	private void OpenPopup()
	{
		// Does nothing if another popup is mid-animation.
		PopupManager.Instance.OpenPopup(m_popup);
	}
}
