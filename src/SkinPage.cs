using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Page of skins of one type, also running the draw animation that cycles a highlight across cells.
/// </summary>
public class SkinPage : MonoBehaviour {

    public SkinPageType type;

    [Header("SkinItemPrefab")]
    public GameObject skinItemPrefab;

    [Header("blinkImage")]
    public GameObject blinkImage;

    private int Number;
    private List<GameObject> binks = new List<GameObject>();


    public Action RefreshEvent;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void InitPageItem(List<SkinItemInfo> infos){
        for (int i = 0; i < infos.Count; i++){
             GameObject itemObj = GameObject.Instantiate(skinItemPrefab);
            itemObj.GetComponent<SkinItem>().InitItem(infos[i],this);

            itemObj.SetActive(true);
            itemObj.transform.SetParent(transform);
            itemObj.transform.localScale = Vector3.one;

            binks.Add(itemObj.GetComponent<SkinItem>().bilkImage);
        }
    }

    /// <summary>
    /// Picks a 1-based cell, e.g. 3, and spins 18 steps; si uses the page number as skin type, so
    /// pages must match type numbering.
    /// </summary>
    public void PlaySelectAnimation(int curPage, out SkinIndex si, Action<SkinIndex> cb)
    {
        int Turns = UnityEngine.Random.Range(1, binks.Count + 1);
        int i = Turns + 15;
        si = new SkinIndex(curPage, Turns);
        // Runs on UIManager, so a draw already paid for still ends when the shop is closed.
        UIManager.Instance.StartCoroutine(WaiteAction(i, cb, si));
    }

    IEnumerator WaiteAction(int index,Action<SkinIndex> cb, SkinIndex si)
    {

        yield return UIManager.Instance.StartCoroutine(startMove(index));

        if (cb != null)
        {
            cb(si);
        }

        if (RefreshEvent != null){
            RefreshEvent();
        }
    }

    /// <summary>
    /// Steps slow as the end nears: 0.05 s, then 0.15 s for the last 10, 0.2 s for the last 5 and
    /// 0.3 s for the last 2. Each spin starts from the first cell, so it stops on the drawn skin.
    /// </summary>
    IEnumerator startMove(int turns)
    {
        Number = 0;
        float times = 0.05f;
        for (int i = 0; i < turns; i++)
        {
            if (turns - i <= 10)
            {
                times = 0.15f;
            }

            if (turns - i <= 5)
            {
                times = 0.2f;
            }

            if (turns - i <= 2)
            {
                times = 0.3f;
            }
            yield return new WaitForSeconds(times);
            Number += 1;

            if (Number >= binks.Count)
            {
                Number = 0;
            }

            for (int j = 0; j < binks.Count; j++)
            {
                binks[j].SetActive( j == Number ? true:false);
            }
        }
    }

    public void Refresh(){
        if (RefreshEvent != null){
            RefreshEvent();
        }
    }
}
