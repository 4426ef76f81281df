/*
 * Plain fields describing a user's chair, kind, server and option buffer, with room and table IDs
 * starting at -1 until set.
 */
using UnityEngine;

public class BaseInfo
{
    public int dwUserID;
    public int wChairID;
    public short wKindID;
    public ushort wServerID;
    public short wGameGenre;
    public short wChairCount;
    public int dwVideoAddr;
    public string szKindName;
    public string szServerName;
    public int wRoomID = -1;
    public int wTableID = -1;
    public byte cbBufferLen;
    public byte[] szOprionBuf;
}
