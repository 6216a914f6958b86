/*
 * Lazily created singleton that wraps a Java helper class through Unity's AndroidJavaClass bridge.
 * The constructor fetches the class and its instance once, and the public methods call instance
 * methods by name through UtilMethod, which catches exceptions and returns the caller's default
 * instead.
 */
using UnityEngine;
using System;

public class AndroidUtil  {

    static AndroidUtil _instance = null;

    public static AndroidUtil Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AndroidUtil();
            }
            return _instance;
        }
    }

    private AndroidJavaClass utilClass;//Android层方法
    private AndroidJavaObject utilObject; //Android层类对象
    /// <summary>
    /// If the Java class cannot be loaded, only an error is logged, so utilClass and utilObject
    /// stay null and later calls fall through to their default values.
    /// </summary>
    public AndroidUtil()
    {
        try
        {
            //获取类
            utilClass = new AndroidJavaClass("com.util.UtilAPI");
            //调用类方法获取实例
            utilObject = utilClass.CallStatic<AndroidJavaObject>("Instance");

        }
        catch (Exception e)
        {
            Debug.LogError("Exception " + e.Message);
        }
    }


    /// <summary>
    /// Static-method counterpart of UtilMethod; returns defaultValue, without logging, when the
    /// call throws.
    /// </summary>
    private T UtilStaticMethod<T>(T defaultValue, string method, params object[] args)
    {
        T result = defaultValue;
        try
        {
            result = utilClass.CallStatic<T>(method, args);
        }
        catch (Exception)
        {
            result = defaultValue;
        }

        return result;
    }
    private T UtilMethod<T>(T defaultValue, string method, params object[] args)
    {
        T result = defaultValue;
        try
        {
            result = utilObject.Call<T>(method, args);
        }
        catch (Exception)
        {
            result = defaultValue;
            Debug.LogError("method " + method);
        }

        return result;
    }

    public void _ShowAD(int id)
    {
        Debug.LogError("ShowAD......."+ id);
        UtilMethod<int>(0, "ShowAD", id);
    }
    public void HideAD(int id)
    {
        UtilMethod<int>(0, "HideAD", id);
        Debug.LogError("HideAD........."+ id);
    }
    public int OnExit()
    {
        Debug.LogError("ExitGame.........");
        return UtilMethod<int>(0, "ExitGame");
    }
}
