/*
 * Serializable data for a purchase screen: items with display text and an action code, and an
 * exchange record of gold and gems. PurchaseMoneyArray turns its items into a text list for a
 * selector and looks up an item's action code by index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 单个充值项数据
/// </summary>
[System.Serializable]
public class PurchaseMoneyItem
{
    public string mText;        //显示文本
    public int mAction;         //是否需要通知服务器接口
}

/// <summary>
/// 兑换数据
/// </summary>
[System.Serializable]
public class ExchangeDataUnit
{
    public int mDeltaGold;
    public int mExchangeGem;
}


/// <summary>
/// 支付界面列表接口
/// </summary>
[System.Serializable]
public class PurchaseMoneyArray
{
    public PurchaseMoneyItem[] arrItem;
    //给Selecter的text列表
    public string[] mItemStr;

    public virtual string[] GetItemList() {
        if (arrItem == null) {
            return null;
        }
        // The list is built once and cached in mItemStr, so later changes to arrItem do not show
        // here. Null items are skipped, so an index in this list can differ from the same item's
        // index in arrItem.
        if (mItemStr == null) {
            //初始化Selecter用的列表
            List<string> itemList = new List<string>();
            for (int i = 0; i < arrItem.Length; i++) {
                if (arrItem [i] != null) {
                    itemList.Add (arrItem [i].mText);
                }
            }
            mItemStr = itemList.ToArray ();
        }

        return mItemStr;
    }

    /// <summary>
    /// 取得action
    /// </summary>
    public virtual int GetAction(int index)
    {
        // -1 is returned when arrItem is null or the index is outside 0 to Length-1.
        int action = -1;
        if (arrItem != null) {
            if (index>=0 && index<=arrItem.Length-1) {
                action = arrItem [index].mAction;
            }
        }
        return action;
    }
}
