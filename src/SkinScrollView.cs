/*
 * 基于ScrollRect的横向自动捕捉页面。功能分为两个部分
 * 1：手动拖拽屏幕自动跳转上下页
 * 2：pageTo()跳转任意页。
 *
 * 拖拽具体实现见OnEndDrag()OnBeginDrag()方法以及里面的中间调用函数说明
 * 跳转实现见pageTo()
 ***************需要手动配置的参数***************
 * smooting:屏幕移动的平滑速度
 * sensitivity:手动拖拽页灵敏度
 *
 * 需要与ScrollRect组件放在同一物体上，页码位置由ResetPos()计算
 */

using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System;
using UnityEngine.UI;


/// <summary>
/// Snaps the sibling ScrollRect horizontally to page stops: drags, arrow buttons and pageTo set a
/// target normalized position that Update eases toward, and OnPageChanged fires only when the page
/// index actually changes.
/// </summary>
public class SkinScrollView : MonoBehaviour , IEndDragHandler , IBeginDragHandler
{
    private ScrollRect rect;                                    //滑动组件
	private float targethorizontal = 0;                         //滑动的目标坐标
	private bool isDrag = false;                                //是否正在拖拽
    private int currentPageIndex = 0;                           //currentPageIndex:当前所在页索引(第一的索引是0)
    public Action<int> OnPageChanged;                           //页面跳转后执行的方法
    
    /// <summary>
    /// Normalized horizontal stop for each page, filled by ResetPos; pageTo and the drag snap only
    /// choose among these.
    /// </summary>
    [SerializeField]
	private List<float> posList = new List<float>();            //需要根据你的总页数和页面间距计算每个需要滑动的地方

	public float sensitivity;                                   //滑动灵敏度
	private float startTime = 0;
	private float startDragHorizontal = 0;  
	/// <summary>
	/// Public copy of the ScrollRect position, refreshed every frame in Update.
	/// </summary>
	public float horizontalNormalizedPosition;

	/// <summary>
	/// True when no snap is in progress, so Update leaves the ScrollRect alone.
	/// </summary>
	private bool stopMove = true;
	public float smooting = 4;

    /// <summary>
    /// 获取当前索引
    /// </summary>
    public int GetCurrentPageIndex{
        get{
            return currentPageIndex;
        } 
    }

    /// <summary>
    /// Each enable resets to page 0 without firing OnPageChanged; the snap target too, so a snap
    /// left running when the shop closed does not scroll back to its page.
    /// </summary>
    void OnEnable(){
        rect.horizontalNormalizedPosition = 0;
        targethorizontal = 0;
        currentPageIndex = 0;
    }

    void Awake()
    {
        rect = transform.GetComponent<ScrollRect>();
    }

    public void ResetPos(int count){
        posList.Clear();

        // Evenly spaced stops from 0 to 1: count 3 gives 0, 0.5, 1; count 1 gives a single 0
        // without dividing by zero; 0 or less leaves the list empty.
        for (float i = 0; i < count; i++){
            posList.Add(count > 1 ? i/(count-1) : 0);
        }
    }


    // Use this for initialization
    void Start ()
    {	
	}

	void Update()
	{
		if( !isDrag && !stopMove)
		{
			// t grows with elapsed time, so each frame lerps a larger share of the remaining
			// distance; once t reaches 1 (0.25 s at smooting 4) the lerp lands exactly on the
			// target and the snap stops.
			startTime += Time.deltaTime;
			float t = startTime * smooting;
			rect.horizontalNormalizedPosition = Mathf.Lerp(rect.horizontalNormalizedPosition,targethorizontal,t);
			if( t >= 1)
				stopMove = true;
		}

        horizontalNormalizedPosition = rect.horizontalNormalizedPosition;
	}

	/// <summary>
	/// 适合代码设置
	/// </summary>
	/// <param name="index">页数</param>
	public void pageTo(int index)
	{
		// Negative indices clamp to page 0; an index past the last page only logs a warning and
		// leaves the view where it is.
		if(index <0)
			index = 0;
		if( index >= 0 && index < posList.Count)
		{
			targethorizontal = posList[index];
			isDrag = false;
			stopMove = false;
			startTime = 0;
			SetPageIndex(index);
		}
		else
		{
			Debug.LogWarning("页码不存在" + posList.Count);
		}
	}

	private void SetPageIndex(int index)
	{
        if(currentPageIndex != index){
            currentPageIndex = index;
            if (OnPageChanged != null){
                OnPageChanged(index);
            }
        }
	}

    public void OnBeginDrag(PointerEventData eventData)
    {
       isDrag = true;
		startDragHorizontal = rect.horizontalNormalizedPosition;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
      float newHorizontal = rect.horizontalNormalizedPosition;
		// Extrapolates the drag by sensitivity: start 0.2, end 0.4 and sensitivity 1 give 0.6,
		// clamped to 0..1, which with stops 0, 0.5, 1 snaps to page 1.
		newHorizontal += (newHorizontal - startDragHorizontal) * sensitivity;
		newHorizontal = newHorizontal < 1?newHorizontal:1;
		newHorizontal = newHorizontal > 0?newHorizontal:0;
		int index = 0;
		float offset = Mathf.Abs(posList[index] - newHorizontal);
		for(int i=0;i<posList.Count;i++)
			{
				float temp = Mathf.Abs(posList[i] - newHorizontal);
				if(temp < offset)
				{
					index = i;
					offset = temp;
				}
			}

			SetPageIndex(index);

			targethorizontal = posList[index];
			isDrag = false;
			startTime = 0;
			stopMove = false;
    }

    public void Btn_OnLeftClick(){
        if (currentPageIndex == 0){
            return;
        }

        pageTo(currentPageIndex-1);
    }

    public void Btn_OnRightClick(){
        if (currentPageIndex >= posList.Count-1){
            return;
        }

        pageTo(currentPageIndex+1);
    }
}
