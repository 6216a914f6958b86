/*
 * Asset that maps sprite names to sprites from listSkinImage. Deserialize must run before
 * GetSkinIocn, which logs an error and returns null for unknown names.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinImageConfig : ScriptableObject
{
    [Header("图片资源")]
    public List<Sprite> listSkinImage;
    public Dictionary<string, Sprite> _dicSkin;

    /// <summary>
    /// 反序列化
    /// </summary>
    public void Deserialize()
    {
        _dicSkin = new Dictionary<string, Sprite>();
        if (listSkinImage != null)
        {
            foreach (Sprite o in listSkinImage)
            {
                // Skips empty or missing entries; when two sprites share a name, the later one
                // wins.
                if (!o)
                    continue;
                _dicSkin[o.name] = o;
            }
        }
    }

    public Sprite GetSkinIocn(string name)
    {
        Sprite o = null;
        _dicSkin.TryGetValue(name, out o);
        if (!o)
        {
            Debugger.LogError("Cannot find image with name " + name);
            return null;
        }
        return o;
    }
}
