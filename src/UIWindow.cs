using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ui窗口（基类）
/// </summary>
public class UIWindow : AbstractUIWindow
{
    [SerializeField]
    public UIWindowID windowID;

    /// <summary>
    /// 创建窗口
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static UIWindow Create(string path)
    {

        // Created inactive so it does not show until ChangeWindows picks it.
        GameObject go = GameObject.Instantiate(GetPrefabs(path));
        go.SetActive(false);

        UIWindow uiWindow = go.GetComponent<UIWindow>();
        // The window registers under the ID set on its prefab, not on the path.
        UIWindowMount.Mount(uiWindow.windowID, uiWindow);

        return uiWindow;
    }

    /// <summary>
    /// 获取预制体
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static GameObject GetPrefabs(string path)
    {
        return Resources.Load<GameObject>(path);
    }


}
