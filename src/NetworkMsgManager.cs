/*
 * A scene MonoBehaviour that queues outgoing requests and incoming responses and processes them in
 * Update through NetManager. NetManager is pumped every frame. On even frames, queued responses
 * are passed to handlers registered per action id, and queued requests are sent: the non-HTTP
 * queue drains while connected and the HTTP queue while not. A repeating HeartLoop counts
 * heartbeats and reconnect time while m_sceneInd is 1, and calls ReConnect when m_LiftNum reaches
 * zero.
 */
using System;
using System.Collections.Generic;
using Net;
using UnityEngine;
using UnityEngine.UI;

public class NetworkMsgManager : MonoBehaviour
{
    [HideInInspector]
    public delegate void ParseCommand(ResponseMsgBase msgBase);
    static NetworkMsgManager myInstance;
    public int m_sceneInd = 0;

    public bool m_isLogout = false;

    public int m_LiftNumMax = 5;
    public int m_LiftNum = 5;
    public long m_HeartCount;
    public bool m_IsReconnect;
    public long m_ReconnectTimeMax = 20;
    public long m_ReconnectTime;
    public int m_HeartLoopDis = 1;
    public long m_HeartSendIndex;
    private void Awake()
    {
        // HeartLoop first runs 5 seconds after Awake, then every m_HeartLoopDis seconds. The
        // interval is read once, at this call.
        InvokeRepeating("HeartLoop", 5, m_HeartLoopDis);
    }

    /// <summary>
    /// Initializes NetManager before asking it to connect. startLogin and startLoginWeChat both go
    /// through here.
    /// </summary>
    private void checkInit()
    {
        NetManager.Instance.Init();
        NetManager.Instance.SendConnect();
    }

    // Use this for initialization
    void Start()
    {

    }

    void OnDisable()
    {
        Debug.LogError("NetworkMsgManager OnDisable:");
    }

    void OnEnable()
    {
        Debug.LogError("NetworkMsgManager OnEnabled:");
    }

    /// <summary>
    /// Tells NetManager to remove itself and clears the cached instance, so the next Instance call
    /// searches the scene again.
    /// </summary>
    void OnDestroy()
    {
        NetManager.Instance.OnRemove();
        myInstance = null;
    }
    /// <summary>
    /// Drops every queued request and response without handling them.
    /// </summary>
    public void clear()
    {
        m_listRecMsg.Clear();
        m_listSedMsg.Clear();
        m_listHttpSedMsg.Clear();
    }
    // Update is called once per frame
    void Update()
    {
        NetManager.Instance.OnUpdate();
        // Queue handling below runs only when Time.frameCount is even.
        if (Time.frameCount % 2 != 0)
            return;

        // handledNum reaches 20 on the twentieth pass and breaks, so at most 19 messages per queue
        // are handled in one frame. The rest wait for a later even frame.
        int handledNum = 0;
        while (m_listRecMsg.Count > 0)
        {
            handledNum++;
            if (handledNum >= 20)
            {
                break;
            }

            // An exception from a handler is only logged, and the message is still removed below,
            // so one failing message cannot stall the queue.
            try
            {
                if (m_listRecMsg[0] != null)
                {
                    DistributedResponse(m_listRecMsg[0]);
                }
                else
                {
                    Debug.LogError("DistributedResponse null");
                }
            }
            catch (System.Exception)
            {
                Debug.LogError("DistributedResponse error" + m_listRecMsg[0].getActionId());
            }
            // The head is removed whether it was null, handled or failed.
            m_listRecMsg.RemoveAt(0);
        }

        handledNum = 0;
        // The connection state picks which queue drains: non-HTTP requests wait while
        // disconnected, and HTTP requests wait while connected.
        if (NetManager.Instance.IsConnected())
        {
            while (m_listSedMsg.Count > 0)
            {
                handledNum++;
                if (handledNum >= 20)
                {
                    break;
                }

                try
                {
                    if (m_listSedMsg[0] != null)
                    {
                        ParseRequest(m_listSedMsg[0]);
                    }
                    else
                    {
                        Debug.LogError("ParseRequest null");
                    }
                }
                catch (System.Exception)
                {
                    Debug.LogError("ParseRequest error" + m_listSedMsg[0].getActionId());
                }
                m_listSedMsg.RemoveAt(0);
            }
        }
        else
        {
            while (m_listHttpSedMsg.Count > 0)
            {
                handledNum++;
                if (handledNum >= 20)
                {
                    break;
                }

                try
                {
                    if (m_listHttpSedMsg[0] != null)
                    {
                        ParseRequest(m_listHttpSedMsg[0]);
                    }
                    else
                    {
                        Debug.LogError("ParseRequest null");
                    }
                }
                catch (System.Exception)
                {
                    Debug.LogError("ParseRequest error" + m_listHttpSedMsg[0].getActionId());
                }
                m_listHttpSedMsg.RemoveAt(0);
            }
        }
    }
    /// <summary>
    /// Maps an action id to one response handler; registering again replaces the earlier handler.
    /// </summary>
    private Dictionary<int, NetworkMsgManager.ParseCommand> m_parser = new Dictionary<int, NetworkMsgManager.ParseCommand>();
    private List<RequestMsgBase> m_listSedMsg = new List<RequestMsgBase>();
    private List<RequestMsgBase> m_listHttpSedMsg = new List<RequestMsgBase>();
    private List<ResponseMsgBase> m_listRecMsg = new List<ResponseMsgBase>();
    /// <summary>
    /// Action id 110 is dropped before lookup, and ids with no handler are ignored.
    /// </summary>
    public void DistributedResponse(ResponseMsgBase msgBase)
    {
        int tmpId = msgBase.getActionId();
        if(tmpId == 110)
        {
            return;
        }
        if (m_parser.ContainsKey(tmpId))
        {
            NetworkMsgManager.ParseCommand tmpFun = m_parser[tmpId];
            if (tmpFun != null)
                tmpFun(msgBase);
        }
    }
    public void ParseRequest(RequestMsgBase msgBase)
    {
        if (msgBase != null)
        {
            NetManager.Instance.SendMessage(msgBase);
        }
    }
    public void recMsg(int tmpId, object proto)
    {
        Debug.LogError("recMsg:" + tmpId);
    }
    /// <summary>
    /// Only queues the request; it is sent in a later even-frame Update. Requests of type HTTP go
    /// to their own queue.
    /// </summary>
    public void sendMsg(RequestMsgBase requestBase)
    {
        Debug.LogError("sendMsg:" + requestBase.getActionId());
        if (requestBase.getType() == RequestType.HTTP)
            m_listHttpSedMsg.Add(requestBase);
        else
            m_listSedMsg.Add(requestBase);
    }
    /// <summary>
    /// Any handler already registered for actionId is replaced. The method returns true in every
    /// case.
    /// </summary>
    public bool RegParseFun(ParseCommand parse_fun, int actionId)
    {
        // 如果找到的话，则直接删除
        if (m_parser.ContainsKey(actionId))
        {
            m_parser.Remove(actionId);
        }

        m_parser[actionId] = parse_fun;
        return true;
    }
    /// <summary>
    /// Unknown ids are ignored.
    /// </summary>
    public void DetachParseFun(int actionId)
    {
        // 如果找到的话，则直接删除
        if (m_parser.ContainsKey(actionId))
        {
            m_parser[actionId] = null;
            m_parser.Remove(actionId);
        }
    }

    /// <summary>
    /// Reconnecting is allowed only when m_sceneInd is not 0 and no logout is flagged.
    /// </summary>
    private bool canReconnect()
    {
        bool isCanReconnect = false;

        if (m_sceneInd != 0 && !m_isLogout)
        {
            isCanReconnect = true;
        }

        return isCanReconnect;
    }
    /// <summary>
    /// m_IsReconnect stops a second reconnect from starting until Reset clears it. The queues are
    /// cleared first, so pending messages are dropped.
    /// </summary>
    public void ReConnect()
    {
        if (!canReconnect())
            return;

        if (m_IsReconnect)
            return;
        clear();
        NetManager.Instance.ReConnect();
        m_IsReconnect = true;
    }

    /// <summary>
    /// Returns the heartbeat and reconnect counters to their start values and clears the back-login
    /// flag.
    /// </summary>
    public void Reset()
    {
        NetManager.Instance.m_isBackLogin = false;
        m_LiftNum = 5;
        m_HeartCount = 0;
        m_HeartSendIndex = 0;
        m_IsReconnect = false;
        m_ReconnectTime = 0;
    }

    /// <summary>
    /// An exception from the IsConnected check is handled the same way as being disconnected.
    /// </summary>
    public void ConnectTimeOut()
    {
        try
        {
            if (!NetManager.Instance.IsConnected())
            {
                NetManager.Instance.OnDisConnect();
            }
        }
        catch (System.Exception)
        {
            NetManager.Instance.OnDisConnect();
        }
    }

    public void startLogin()
    {
        clear();
        checkInit();
    }

    public void startLoginWeChat(string code)
    {
        checkInit();
    }

    private void sendHeart()
    {
        m_HeartSendIndex++;
    }

    /// <summary>
    /// Runs only when m_sceneInd is 1. During a reconnect, m_ReconnectTime counts ticks up to
    /// m_ReconnectTimeMax (20 by default), then holds there and sets m_isBackLogin. sendHeart runs
    /// on even counts, which is every second tick, or every 2 seconds at the default interval.
    /// </summary>
    void HeartLoop()
    {
        if (m_sceneInd == 1)
        {
            if (m_IsReconnect)
            {
                m_ReconnectTime++;
                if (m_ReconnectTime >= m_ReconnectTimeMax)
                {
                    m_ReconnectTime = m_ReconnectTimeMax;
                    NetManager.Instance.m_isBackLogin = true;
                }
            }

            if (m_HeartCount % 2 == 0)
            {
                sendHeart();
            }

            m_HeartCount++;

            // With no lives left, a reconnect starts unless one is already running or back-login
            // is set.
            if (m_LiftNum <= 0)
            {
                if (!NetManager.Instance.m_isBackLogin && !m_IsReconnect)
                    ReConnect();
            }
        }
    }

    /// <summary>
    /// Only a reply matching the latest sent index adds a life, capped at m_LiftNumMax; for
    /// example, 4 becomes 5, and 5 stays 5.
    /// </summary>
    void HeartRec(long index)
    {
        if (m_HeartSendIndex == index)
        {
            m_LiftNum++;
            if (m_LiftNum > m_LiftNumMax)
            {
                m_LiftNum = m_LiftNumMax;
            }
        }
    }

    /// <summary>
    /// Finds the first active NetworkMsgManager in the scene on first use and caches it; the result
    /// is null if there is none.
    /// </summary>
    public static NetworkMsgManager Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(NetworkMsgManager)) as NetworkMsgManager;
            }
            return myInstance;
        }
    }

}
