/*
 * Tracks a user's gold as a base amount plus a delta, exposing their sum as totalGold. Driver
 * messages set both parts, player input sets only the base, and AddGoldByTotal moves the delta so
 * that the sum matches a given total.
 */
using System;
using UnityEngine;

public class PlayerTreasure
{
    private int userId;
    private long gold;//前端初始金额
    private long nDeltaGold;//增量金额
    public long totalGold { get { return gold + nDeltaGold; } }

    private Int32 nYuanBao = 0;

    public PlayerTreasure(int userID, long gold)
    {
        this.userId = userID;
        this.gold = gold;
        this.nDeltaGold = 0;
    }


    public PlayerTreasure(int userID, long gold,int ndeltaGold)
    {
        this.userId = userID;
        this.gold = gold;
        this.nDeltaGold = ndeltaGold;
    }

    public bool ChangeDeltaGold(int ndeltaGold)
    {
        nDeltaGold += ndeltaGold;
        return true;
    }

    public long GetDeltaGold()
    {
        return nDeltaGold;
    }
    //根据驱动消息修改
    public void SetGold(long gold,int ndeltaGold)
    {
        this.gold = gold;
        this.nDeltaGold = ndeltaGold;
    }

    //根据玩家输入消息修改
    public void SetGold(long gold)
    {
        this.gold = gold;
    }

    //进入时AddGoldByTotal
    public void AddGoldByTotal(long gold)
    {
        // For example, base 100, delta 20 and target 150 give a difference of 30, so the delta
        // becomes 50, the total is 150 and the base is unchanged.
        long difference = gold - (this.gold+this.nDeltaGold);
        this.nDeltaGold += difference;
    }
}
