/*
 * Per-floor layout table for one level. Each row gives the chassis, box, spine and sector specs
 * and the floor's rotation, all kept as strings for CenterPillar to parse. Lookups go through a
 * dictionary built lazily from the serialized list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LevelItemInfo_1
{
    public int index;//第几关
    public string chassis;//发射砖
    public string box;//长方体




    public string spine;
    public string sector;
    public string rotate;
	/// <summary>
	/// Columns are read in the order index, chassis, box, spine, sector, rotate, so each row needs
	/// six cells.
	/// </summary>
	public static LevelItemInfo_1 Parse(List<string> list)
    {
        LevelItemInfo_1 info = new LevelItemInfo_1();
        info.index = int.Parse (list[0]);
		info.chassis = list [1];
		info.box = list [2];
		info.spine = list [3];
		info.sector = list [4];
        info.rotate = list[5];
        return info;
    }
}

public class LevelConfig_1 : AbstractConfig
{
    Dictionary<int, LevelItemInfo_1> _dic;
    [SerializeField] List<LevelItemInfo_1> _levelItemInfos;

    public override void Reset(List<List<string>> data)
    {
		if (_levelItemInfos == null)
        {
			_levelItemInfos = new List<LevelItemInfo_1>();
        }
        else
        {
            _levelItemInfos.Clear();
        }
        foreach (var item in data)
        {
			_levelItemInfos.Add(LevelItemInfo_1.Parse(item));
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
            _dic = new Dictionary<int, LevelItemInfo_1>();

        }
        else
        {
            _dic.Clear();
        }
        foreach (var item in _levelItemInfos)
        {
            // Keys are shifted to start at 0, e.g. the row with index 1 is found by
            // GetLevelInfo(0), matching CenterPillar's floor loop counter.
            _dic[item.index-1] = item;
        }
    }

    public LevelItemInfo_1 GetLevelInfo(int index)
    {
		LevelItemInfo_1 info = null;
        if (_dic == null)
        {
            InintDict();
        }
        if (_dic.ContainsKey( index))
        {
            info = _dic[index];
        }
        return info;
    }

	/// <summary>
	/// Counts the list rather than the dictionary, so duplicate indices still add to the floor
	/// count.
	/// </summary>
	public int GetCount()
	{
		if (_dic == null)
			InintDict ();
        return _levelItemInfos.Count;
	}
}
