using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class PopupCloseButton : MonoBehaviour 
{

	private void Start()
	{
		// Closes whichever popup is on top of the stack, which need not be the one holding this
		// button.
		GetComponent<Button>().onClick.AddListener(Close);
	}

	private void Close()
	{
		PopupManager.Instance.CloseTopPopup();
	}
}
