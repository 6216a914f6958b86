/*
 * Holds skin table rows as SkinItemInfo entries and answers lookups by skin type. Reset parses raw
 * string rows into _list. InintDict groups that list by skinType into _dic, sorting each group by
 * ascending index. Each getter builds _dic on first use. Only _list carries SerializeField, so
 * _dic is always rebuilt from it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 皮肤配置
/// </summary>
public class SkinConfig : AbstractConfig
{
    Dictionary<int, List<SkinItemInfo>> _dic;
    [SerializeField]
    List<SkinItemInfo> _list;

    Dictionary<SkinType, List<SkinItemInfo>> _skinDicByType;

    /// <summary>
    /// 重设皮肤配置类
    /// </summary>
    /// <param name="data"></param>
    public override void Reset(List<List<string>> data)
    {
        if (_list == null)
        {
            _list = new List<SkinItemInfo>();
        }
        else
        {
            // Reset replaces every entry but leaves _dic as it was, so InintDict must run again
            // before lookups see the new rows.
            _list.Clear();
        }

        foreach (var v in data)
        {
            _list.Add(SkinItemInfo.Parse(v));
        }
    }

    public override void GenaralLiat()
    {
    }

    /// <summary>
    /// 初始换朝向为一个字典存储 key:ClothesType  value:SkinItemInfo(按ID排序)
    /// </summary>
    public override void InintDict()
    {
        if (_dic == null)
        {
            _dic = new Dictionary<int, List<SkinItemInfo>>();
        }
        else
        {
            _dic.Clear();
        }

        foreach (var v in _list)
        {
            // A type gets its list the first time one of its rows is met in _list.
            if (!_dic.ContainsKey(v.skinType))
            {
                _dic[v.skinType] = new List<SkinItemInfo>();
            }
            _dic[v.skinType].Add(v);
        }

        foreach (var v in _dic.Values)
        {
            // Sorting by index makes list positions follow index order whatever order the rows
            // came in.
            v.Sort((a, b) =>
            {
                return a.index.CompareTo(b.index);
            });
        }
    }

    /// <summary>
    /// 根据皮肤的信息中key:ClothesType,ID,得到对应的皮肤信息
    /// </summary>
    /// <param name="index">ClothesType 朝向类型与 ID 具体朝向</param>
    /// <returns></returns>
    public SkinItemInfo GetSkinInfo(SkinIndex index)
    {
        if (_dic == null)
        {
            InintDict();
        }
        // index.index is one-based: SkinIndex(2, 1) returns the lowest-index skin of type 2. An
        // unknown type throws KeyNotFoundException, and a position past the end of the group
        // throws ArgumentOutOfRangeException.
        return _dic[index.type][index.index - 1];
    }

    /// <summary>
    /// 根据key:ClothesType 得到对应朝向List列表
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<SkinItemInfo> GetSkinGroupInfo(int type)
    {
        if (_dic == null)
        {
            InintDict();
        }
        // Returns the cached list itself, so changes made by the caller alter later lookups.
        return _dic[type];
    }

    /// <summary>
    /// 取得朝向类型数量
    /// </summary>
    /// <returns></returns>
    public int ReturnTypeNum()
    {
        if (_dic == null)
        {
            InintDict();
        }
        // Counts distinct skin types, not skins.
        return _dic.Count;
    }

    /// <summary>
    /// 返回字典
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, List<SkinItemInfo>> GetDic()
    {
        if (_dic == null)
        {
            InintDict();
        }
        return _dic;
    }
}
