/*
 * Asset that maps material names to materials from listSkinMaterial. Deserialize must run before
 * GetMaterialIocn, which logs an error and returns null for unknown names.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinMaterialListConfig : ScriptableObject
{
    [Header("材质球资源")]
    public List<Material> listSkinMaterial;
    Dictionary<string, Material> _dicSkin;

    /// <summary>
    /// 反序列化
    /// </summary>
    public void Deserialize()
    {
        _dicSkin = new Dictionary<string, Material>();
        if (listSkinMaterial != null)
        {
            foreach (Material o in listSkinMaterial)
            {
                // Skips empty or missing entries; when two materials share a name, the later one
                // wins.
                if (!o)
                    continue;
                _dicSkin[o.name] = o;
            }
        }
    }

    public Material GetMaterialIocn(string name)
    {
        Material o = null;
        _dicSkin.TryGetValue(name, out o);
        if (!o)
        {
            Debugger.LogError("Cannot find image with name " + name);
            return null;
        }
        return o;
    }
}
