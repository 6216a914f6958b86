/*
 * A tip window tagged with a ToolTipID. SetParam stores the parameters and notifies onParamChange
 * subscribers, and GetPrefable loads prefabs from Resources under Prefabs/UI/.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Params;
public class UIToolTip : AbstractUIWindow
{

    public event Action<Params.Params> onParamChange;
    private static readonly string folder = "Prefabs/UI/";


    [SerializeField]
    public ToolTipID tip;
    public Params.Params mParam;

    public static GameObject GetPrefable(string path)
    {
        return UnityEngine.Resources.Load<GameObject>(folder + path);
    }

    public void SetParam(Params.Params param)

    {
        mParam = param;
        if (onParamChange != null)
            onParamChange(mParam);
    }
}
