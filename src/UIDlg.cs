/*
 * A window tagged with a UIDlgId, inheriting show and hide.
 */
using UnityEngine;


public class UIDlg : AbstractUIWindow
{

	[SerializeField]
	public UIDlgId dlg;

	

	public UIDlg()
	{
		
	}

}
