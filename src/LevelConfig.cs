/*
 * Per-level summary table. Reset turns rows of strings into LevelItemInfo entries kept in a
 * serialized list, and a dictionary keyed by each entry's index is built lazily on the first
 * lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LevelItemInfo
{
    public int index;               //第几关
    public string itemName;         //关卡名字 —— 可以由当前关卡扇形的数量作为名字 也可以真是命名如第一关、第二关
    public bool isPass;             //是否通过
    public string color;            //死亡颜色判定


    /// <summary>
    /// Expects at least four cells: index, name, pass flag and colour; a pass cell that
    /// bool.TryParse rejects leaves isPass false.
    /// </summary>
    public static LevelItemInfo Parse(List<string> list)
    {
        LevelItemInfo info = new LevelItemInfo();
        info.index = int.Parse(list[0]);
        info.itemName = list[1];
        bool.TryParse(list[2], out info.isPass);
        info.color = list[3];

        return info;
    }
}

public class LevelConfig : AbstractConfig
{
    /// <summary>
    /// Not serialized, so it is rebuilt from _levelItemInfos after loading; Reset does not touch
    /// it, so call InintDict afterwards for lookups to see the new rows.
    /// </summary>
    Dictionary<int, LevelItemInfo> _dic;
    [SerializeField] List<LevelItemInfo> _levelItemInfos;

    public override void Reset(List<List<string>> data)
    {
        if (_levelItemInfos == null)
        {
            _levelItemInfos = new List<LevelItemInfo>();
        }
        else
        {
            _levelItemInfos.Clear();
        }
        foreach (var item in data)
        {
            _levelItemInfos.Add(LevelItemInfo.Parse(item));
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
            _dic = new Dictionary<int, LevelItemInfo>();

        }
        else
        {
            _dic.Clear();
        }
        foreach (var item in _levelItemInfos)
        {
            // For duplicate indices, the last row wins.
            _dic[item.index] = item;
        }
    }

    public LevelItemInfo GetLevelInfo(int index)
    {
        LevelItemInfo info = null;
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

    public int GetCount()
    {
        if (_dic == null)
            InintDict();
        return _levelItemInfos.Count;
    }
}
