/*
 * Mission table built the same way as the level tables. Reset parses each row into a
 * MissionItemInfo, and GetMissionInfo looks entries up by their parsed index through a dictionary
 * built on first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 第几关
/// 任务名
/// 是否通过
/// 判断条件
/// </summary>
[Serializable]
public class MissionItemInfo
{    
				
	public int index;
	public string itemName;
    public bool isPass;
    public int message;


    /// <summary>
    /// Rows need four cells; index and message must be integers or int.Parse throws, while an
    /// unreadable pass flag becomes false.
    /// </summary>
    public static MissionItemInfo Parse(List<string> list)
    {
        MissionItemInfo info = new MissionItemInfo();
        info.index = int.Parse(list[0]);
        info.itemName = list[1];
        bool.TryParse(list[2], out info.isPass);
        info.message = int.Parse(list[3]);
        return info;
    }
}

public class MissionConfig : AbstractConfig
{
	Dictionary<int, MissionItemInfo> _dic;
	[SerializeField]
	List<MissionItemInfo> _missionItemInfo;

	public override void Reset(List<List<string>> data)
	{
		if (_missionItemInfo == null)
		{
			_missionItemInfo = new List<MissionItemInfo>();
		}
		else
		{
			_missionItemInfo.Clear();
		}
		foreach (var item in data)
		{
			_missionItemInfo.Add(MissionItemInfo.Parse(item));
		}
    }
	public override void GenaralLiat()
	{
		throw new NotImplementedException();
	}
	public override void InintDict()
	{
		if (_dic == null)
		{
			_dic = new Dictionary<int, MissionItemInfo>();

		}
		else
		{
			_dic.Clear();
		}
		foreach (var item in _missionItemInfo)
		{
			_dic[item.index] = item;
		}
	}

	/// <summary>
	/// Returns null for an index with no row; a Reset after the first lookup is not seen until
	/// InintDict runs again.
	/// </summary>
	public MissionItemInfo GetMissionInfo(int index)
	{
		MissionItemInfo info = null;
		if (_dic == null)
		{
			InintDict();
		}
		if (_dic.ContainsKey(index))
		{
			info = _dic[index];
		}
		return info;
	}
}
