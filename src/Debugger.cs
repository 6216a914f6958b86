using UnityEngine;

/// <summary>
/// 日志输出
/// </summary>
public static class Debugger
{
    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}
