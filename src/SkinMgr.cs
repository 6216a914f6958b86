/*
 * Lazily created singleton that tracks owned skins, as index lists keyed by skin type, and the
 * current skin, all saved as one PlayerPrefs string. LoadSkinStatus must run before the other
 * methods, since it builds dicSkins and merges the save in; every change rewrites the whole
 * string.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SkinMgr  {

	private static SkinMgr _instance;

	/// <summary>
	/// Default current skin until AddSkin, SwitchSkin or a parsed save replaces it.
	/// </summary>
	private SkinIndex _curSkinIndex = new SkinIndex(1,1);

	private readonly string Key_SkinStatus = "Key_SkinStatus";

	private readonly string Key_curSkinIndex = "Key_curSkinIndex";

	public Dictionary<int,List<int>> dicSkins;

	private SkinConfig _skinConfig;

	public Action RefreshSwitchSkinEvent;

	private SkinMgr(){

		// Reads StartGame.Instance, so Instance must first be used after StartGame's Awake has
		// run.
		_skinConfig = StartGame.Instance._skinConfig;

	}

	public static SkinMgr Instance{
		get{
			if (_instance == null){
				_instance = new SkinMgr();
			}
			return _instance;
		}
	}

	public SkinIndex CurSkinIndex{
		get{
			return _curSkinIndex;
		}
	}

	public void LoadSkinStatus(){

		// Rebuilt on every call, with one empty list per configured type so AddSkin and BuySkin
		// can index by type.
		dicSkins = new Dictionary<int, List<int>>();
		Dictionary<int,List<SkinItemInfo>> skinsInfo = _skinConfig.GetDic();
		foreach (var items in skinsInfo) {
			if  (!dicSkins.ContainsKey(items.Key)){
			    dicSkins[items.Key] = new List<int>();
			}
		}

		// On first launch the default skin is added and saved; nothing else is stored yet, so the
		// save is not parsed back into the map, which would own it twice.
		if (StartGame.isFirstEnterGame){
			AddSkin(new SkinIndex(1,1));
			return;
		}
	
		 string data = PlayerPrefs.GetString(Key_SkinStatus,string.Empty);
	

		Debug.LogError("Key_SkinStatus + " + data);
	
		ParseSkinByString(data,ref dicSkins);
	}

	public void AddSkin(SkinIndex index){

		// Indices missing from the config are ignored; a valid one is owned, made current and
		// saved, but RefreshSwitchSkinEvent is not raised.
		if( _skinConfig.GetSkinInfo(index) == null){
			return;
		}

		List<int> skin = dicSkins[index.type];
		skin.Add(index.index);
		dicSkins[index.type] = skin;

		_curSkinIndex = index;
		SaveStatus();
	}

	public void SwitchSkin(SkinIndex index){
		
		// Ownership is not checked here; SkinItem.ClickSelect checks before calling.
		_curSkinIndex = index;

		SaveStatus();

		if (RefreshSwitchSkinEvent != null){
			RefreshSwitchSkinEvent();
		}
	}

	public int  GetSkinTypeNum(){
		return _skinConfig.ReturnTypeNum();
	}

	public SkinItemInfo GetSkinItemInfo(SkinIndex index){
		return _skinConfig.GetSkinInfo(index);
	}

	public List<SkinItemInfo> GetSkinGroupInfo(int type){
		return _skinConfig.GetSkinGroupInfo(type);
	}

	public void BuySkin(SkinIndex index, Action<bool> cb = null){

		// The callback gets true when the skin is already owned and false when this call adds it,
		// and it runs before the add and save.
		if (isOwnSkin(index)){
			Debug.LogError("isOwnSkin");
			if (cb != null){
				cb(true);
			}
			return;
		}
		if (cb != null){
			cb(false);
		}
		List<int> skin = dicSkins[index.type];
		skin.Add(index.index);
		dicSkins[index.type] = skin;
		SaveStatus();
	}

	public bool isOwnSkin(SkinIndex index){

		List<int> skin = new List<int>();

		dicSkins.TryGetValue(index.type, out skin);


		for (int i = 0; i < skin.Count; i++){
			if (skin[i] == index.index){
				return true;
			}
		}
		return false;
	}

	public void SaveStatus(){
        // Current skin first, then owned pairs: current (1,1) owning type 1 indices 1 and 3 saves
        // "1,1:1, 1;1, 3;".
        string skinStatus = string.Format("{0},{1}:", _curSkinIndex.type, _curSkinIndex.index);
        foreach (var kv in dicSkins){
			for (int i = 0; i < kv.Value.Count; i++){
				skinStatus += string.Format("{0}, {1};", kv.Key, kv.Value[i]);
			}
		}


		Debug.LogError("skinStatus + " + skinStatus);

		PlayerPrefs.SetString(Key_SkinStatus,skinStatus);
	}




	private void ParseSkinByString(string data, ref Dictionary<int,List<int>> dic)
	{
		if (data == null || data.Length == 0) return;
		string[] skins = data.Split(new char[]{':'} ,System.StringSplitOptions.RemoveEmptyEntries);
		string skinGroup = string.Empty;
		// With a ':' the first part sets the current skin and the second lists owned pairs;
		// without one, the whole string is read as pairs.
		if (skins.Length >= 2){
            skinGroup = skins[1];
            string current = skins[0];
            string[] curData = current.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (curData.Length >= 2){
                int t = int.Parse(curData[0]);
                int i = int.Parse(curData[1]);
                _curSkinIndex = new SkinIndex(t, i);
            }
        }
		else{
			 skinGroup = skins[0];
        }

        if (skinGroup == null){
			return;
		}
       

		string[] skinArrays = skinGroup.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);

		foreach (string str in skinArrays){
				// int.Parse accepts the space SaveStatus writes after each comma.
				string[] item = str.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
				if (item.Length >= 2){
					int key = int.Parse(item[0]);
					int value = int.Parse(item[1]);
					if (!dic.ContainsKey(key))
					{
						dic[key] = new List<int>();
					}
					dic[key].Add(value);
				}
			}
		}


}
