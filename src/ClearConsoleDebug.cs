using UnityEngine;
using System.Reflection;
using System;

/// <summary>
/// Clears the editor console on enable by reflecting into an editor-only type.
/// </summary>
public class ClearConsoleDebug : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable(){
        ClearConsole();
    }

    static void ClearConsole(){
        // Outside the editor the type lookup returns null and there is no console to clear.
        Type log = Type.GetType("UnityEditorInternal.LogEntries,UnityEditor.dll");
        if (log == null) return;
        MethodInfo clearMethod = log.GetMethod("Clear", BindingFlags.Static | BindingFlags.Public);
        clearMethod.Invoke(null, null);

    }

}
