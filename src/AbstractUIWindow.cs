/*
 * Base window that shows or hides itself by toggling its GameObject.
 */
using UnityEngine;

public class AbstractUIWindow : MonoBehaviour {

	public AbstractUIWindow()
	{
	}

	public virtual void Show()
	{
		gameObject.SetActive(true);
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}

   


}
