using System.Collections.Generic;
using UnityEngine;

namespace Net
{
    /// <summary>
    /// A response taken from the HTTP answer head: its action id and its data text.
    /// </summary>
    public class HttpResponseMsg : ResponseMsgBase
    {
        private object m_Data;

        public override void setData(object obj)
        {
            m_Data = obj;
        }

        public override object getData()
        {
            return m_Data;
        }
    }

    /// <summary>
    /// The client end of the server link. HTTP (HttpClient) is the only transport: no socket server
    /// is named, so IsConnected stays false and NetworkMsgManager sends through its HTTP queue.
    /// </summary>
    public class NetManager : Util.Singleton<NetManager>
    {
        public bool m_isBackLogin;

        // Filled by DispatchHttpProto (on whichever thread the HTTP answer comes), emptied by OnUpdate.
        private List<ResponseMsgBase> m_listRecMsg = new List<ResponseMsgBase>();

        public new void Init()
        {
            m_isBackLogin = false;
            lock (m_listRecMsg)
            {
                m_listRecMsg.Clear();
            }
        }

        /// <summary>
        /// HTTP needs no standing link, so there is nothing to open.
        /// </summary>
        public void SendConnect()
        {
        }

        public void ReConnect()
        {
            Init();
            SendConnect();
        }

        public void OnDisConnect()
        {
        }

        public void OnRemove()
        {
            lock (m_listRecMsg)
            {
                m_listRecMsg.Clear();
            }
        }

        public bool IsConnected()
        {
            return false;
        }

        /// <summary>
        /// Posts the request's data as JSON to the address set for its action id; an id without an
        /// address throws, which NetworkMsgManager logs.
        /// </summary>
        public void SendMessage(RequestMsgBase msgBase)
        {
            int actionId = msgBase.getActionId();
            HttpClient client = new HttpClient();
            client.Init(HttpUrlConst.Web_Urls[actionId], JsonUtility.ToJson(msgBase.getData()), actionId);
        }

        public void DispatchHttpProto(int actionId, string data)
        {
            HttpResponseMsg msg = new HttpResponseMsg();
            msg.setActionId(actionId);
            msg.setData(data);
            lock (m_listRecMsg)
            {
                m_listRecMsg.Add(msg);
            }
        }

        /// <summary>
        /// Run every frame by NetworkMsgManager: hands the received responses on, on the main thread.
        /// </summary>
        public void OnUpdate()
        {
            List<ResponseMsgBase> tmpList;
            lock (m_listRecMsg)
            {
                if (m_listRecMsg.Count == 0)
                {
                    return;
                }
                tmpList = new List<ResponseMsgBase>(m_listRecMsg);
                m_listRecMsg.Clear();
            }

            for (int i = 0; i < tmpList.Count; i++)
            {
                try
                {
                    NetworkMsgManager.Instance.DistributedResponse(tmpList[i]);
                }
                catch (System.Exception e)
                {
                    Debug.LogError("DistributedResponse error" + tmpList[i].getActionId() + " " + e);
                }
            }
        }
    }
}
