/*
 * Parses one skin-table row of seven string cells into typed fields. The first cell is the skin
 * type and the second the index. The fourth is cast straight to the GetType enum, so an undefined
 * number passes through unchecked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SkinItemInfo
{
    public int index;
    public int skinType;
    public string iconName;
    public GetType getType;
    public int num;
    public string meterialName;
    public int backJewel;

    public static SkinItemInfo Parse(List<string> list)
    {
        SkinItemInfo info = new SkinItemInfo();
        info.skinType = int.Parse(list[0]);
        info.index = int.Parse(list[1]);
        info.iconName = list[2];
        info.getType = (GetType)int.Parse(list[3]);
        info.num = int.Parse(list[4]);
        info.meterialName = list[5];
        info.backJewel = int.Parse(list[6]);
        return info;
    }
}
