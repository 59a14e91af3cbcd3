using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using Sfs2X.Entities.Data;
using UnityEngine.UI;
using Sfs2X.Entities;

public class OnlinePlayerScreen : MonoBehaviour,IEnhancedScrollerDelegate , IAnySFSObjectVarListener
{
    public GameObject canvasObj;
    [Header("EnhancedScroller")]
    public EnhancedScroller myScroller;
    public OnlinePlayerCellView onlinePlayerCellView;
    public List<OnlinePlayerData> currentOnlinePlayersData;
    public GameObject NoData;
    private void Start()
    {
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
    }
    public void Show()
    {
        canvasObj.SetActive(true);
        setData();
    }
    public void Hide()
    {
        myScroller.ReloadData();
        myScroller.ClearRecycled();
        currentOnlinePlayersData.Clear();
        canvasObj.SetActive(false);
    }
    List<OnlinePlayerData> responceData;
    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        if (!key.Equals("waiting_count")) return;
        BaseResponse<List<OnlinePlayerData>> response = JsonUtility.FromJson<BaseResponse<List<OnlinePlayerData>>>("{\"data\":" + value.GetUtfString("data") + "}");
        responceData = response.data;
        Invoke("setData", 0.02f);
    }
    public void setData()
    {
        if (myScroller != null)
        {
            currentOnlinePlayersData.Clear();
            myScroller.ReloadData();
            myScroller.ClearRecycled();
            if (responceData != null && responceData.Count > 0)
            {
                NoData.SetActive(false);
                currentOnlinePlayersData.AddRange(responceData);
                LoadData();
            }
            else if (myScroller.NumberOfCells < 1)
            {
                myScroller.ReloadData();
                myScroller.ClearRecycled();
                NoData.SetActive(true);
            }
            else
            {
                NoData.SetActive(false);
            }
        }
    }
    [ContextMenu("Load Data")]
    public void LoadData()
    {
        // tell the scroller to reload now that we have the data
        if (myScroller != null && myScroller.isActiveAndEnabled)
        {
            myScroller.Delegate = this;
            myScroller.ReloadData();
        }
    }
    #region EnhancedScroller Handlers

    /// <summary>
    /// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
    /// </summary>
    /// <param name="scroller">The scroller that is requesting the data size</param>
    /// <returns>The number of cells</returns>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return currentOnlinePlayersData.Count;
    }

    /// <summary>
    /// This tells the scroller what the size of a given cell will be. Cells can be any size and do not have
    /// to be uniform. For vertical scrollers the cell size will be the height. For horizontal scrollers the
    /// cell size will be the width.
    /// </summary>
    /// <param name="scroller">The scroller requesting the cell size</param>
    /// <param name="dataIndex">The index of the data that the scroller is requesting</param>
    /// <returns>The size of the cell</returns>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return 100 + 5;
    }

    /// <summary>
    /// Gets the cell to be displayed. You can have numerous cell types, allowing variable cell sizes
    /// </summary>
    /// <param name="scroller">The scroller requesting the cell</param>
    /// <param name="dataIndex">The index of the data that the scroller is requesting</param>
    /// <param name="cellIndex">The index of the list. This will likely be different from the dataIndex if the scroller is looping</param>
    /// <returns>The cell for the scroller to use</returns>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // first, we get a cell from the scroller by passing a prefab.
        // if the scroller finds one it can recycle it will do so, otherwise
        // it will create a new cell.
        OnlinePlayerCellView cellview = scroller.GetCellView(onlinePlayerCellView) as OnlinePlayerCellView;
        cellview.SetData(currentOnlinePlayersData[dataIndex]);
        return cellview;
    }


    #endregion
}



[System.Serializable]
public class OnlinePlayerData
{
    public int players;
    public int roomFee;
    public int count;
}
