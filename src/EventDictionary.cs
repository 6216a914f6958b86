/*
 * Maps each id to a multicast Action<Param>. Registering appends a handler to that id's delegate,
 * removing one deletes the entry once no handlers remain, and Execute invokes every handler for
 * the id with the given value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 支持多个参数
/// </summary>
/// <typeparam name="ID"></typeparam>
/// <typeparam name="Param"></typeparam>
public class EventDictionary<ID,Param>
{
    /// <summary>
    /// 监听事件的缓存
    /// </summary>
	Dictionary<ID,Action<Param>> mBuffer;
	/// <summary>
	/// Private, so instances come only from Create.
	/// </summary>
	private EventDictionary()
	{
		mBuffer = new Dictionary<ID, Action<Param>> ();
	}

	public static EventDictionary<ID,Param> Create()
	{
		return new EventDictionary<ID, Param> ();
	}

	public void RegistEvent(ID id,Action<Param> act)
	{
		if (act == null)
		{
			return;
		}
		if (mBuffer.ContainsKey (id)) {//有，添加事件
			mBuffer [id] += act;
		} 
		else {//没有，创建
			mBuffer.Add (id, act);
		}

	}
	public void RemoveEvent(ID id,Action<Param> act)
	{
		if (mBuffer.ContainsKey (id))
		{
			mBuffer[id] -= act;
			if (mBuffer[id] == null)
			{
				mBuffer.Remove (id);
			}
		}
	}
	/// <summary>
	/// An id with no handlers is silently skipped.
	/// </summary>
	public void Execute(ID id,Param p)
    {
        if (mBuffer.ContainsKey (id))//存在，回调
        {
            mBuffer[id](p);
        }
  }




    public void Clear()//主要场景切换的时候调用
    {
        mBuffer.Clear();
    }

}
