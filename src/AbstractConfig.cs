/*
 * Base class for ScriptableObject tables filled from rows of string cells; ResetData runs the
 * subclass Reset between setting and clearing a creation flag.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractConfig : ScriptableObject
{
    bool isCreate = true;

	/// <summary>
	/// 清空数据
	/// </summary>
	public abstract void Reset(List<List<string>> data);

    /// <summary>
    /// 重構
    /// </summary>
    /// <param name="data"></param>
    public void ResetData(List<List<string>> data)
	{
		isCreate = true;
		Reset (data);
		isCreate = false;

	}

	public abstract void GenaralLiat();
	public abstract void InintDict();
}
