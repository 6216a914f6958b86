/*
 * Keeps one window per UIWindowID under its own transform. UIWindow.Create instantiates a prefab
 * and mounts it here through the static instance set in Awake. ChangeWindows creates a missing
 * window from windowsPath before showing only the requested one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 挂载类
/// </summary>
public class UIWindowMount : AbstractUIWindow
{
    private static UIWindowMount instance;

    //存储挂载的窗口
    private Dictionary<UIWindowID, UIWindow> windows;
    //挂载
    public UIWindowMount()
    {
        windows = new Dictionary<UIWindowID, UIWindow>();

        windowsPath = new Dictionary<UIWindowID, string>()
        {
            {UIWindowID.MainWindow,"Prefabs/UI/MainWindow" },
             {UIWindowID.GameWindow,"Prefabs/UI/GameWindow" },
             {UIWindowID.ResultWindow,"Prefabs/UI/ResultWindow" },
             {UIWindowID.ReviveWindow,"Prefabs/UI/ReviveWindow" }

        };
    }

    Dictionary<UIWindowID, string> windowsPath;

    void Awake()
    {
        instance = this;
    }
    
    public static void Mount(UIWindowID id, UIWindow w)
    {
        // Goes through the static instance, which Awake assigns.
        instance.MountWindow(id, w);
    }
    //注入字典
    public void MountWindow(UIWindowID id, UIWindow w)
    {
        // A second window with an ID that is already mounted is logged and not added, so the first
        // one stays.
        if (windows.ContainsKey(id))
        {
            Debug.LogError(id + ".....");
            return;
        }
        windows.Add(id, w);

        // Reparenting the window and zeroing its position, rotation and scale place it at this
        // object's origin.
        w.transform.SetParent(transform);
        ResetVector(w.transform);
    }
    private void ResetVector(Transform trans)
    {
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localEulerAngles = Vector3.zero;

    }


    public void ChangeWindows(UIWindowID id, string name)
    {
        if (!instance.windows.ContainsKey(id))
        {
            // Only the four IDs in windowsPath can be created here; any other ID raises
            // KeyNotFoundException from the dictionary.
            UIWindow.Create(instance.windowsPath[id]);
        }
        instance.ChangeWindow(id);
    }

    private void ChangeWindow(UIWindowID id)
    {

        foreach (var key in windows.Keys)
        {

            UIWindow w = windows[key];

            if (key == id)
            {
                w.Show();
            }

            else
            {
                w.Hide();
            }

        }
    }


}
