/*
 * Sends one signed JSON POST per Init call and routes the reply by action ID. Init wraps the
 * payload in an HttpRequestHead, signs it through EncryptionAlgorithm.UserMd5, serializes it with
 * JsonUtility and sends it with BestHTTP. OnRequestFinished parses the reply as an
 * HttpResponseHead and, when result is 0, passes actionId and data to
 * NetManager.DispatchHttpProto.
 */
using UnityEngine;
using System.Text;
using BestHTTP;

public class HttpClient {

	[System.Serializable]
	public class HttpRequestHead{
		public int msgId;
		public string sid;
		public int uid;
		public int actionId;
		public string sign;
		public string data;
	}

	public class HttpResponseHead{
		public int result;
		public int msgId;
		public string errMsg;
		public int actionId;
		public string data;
		public string sign;
	}

	public HttpClient()
	{
	
	}

	public void Init(string url,string data,int actionId)
	{
		var request = new HTTPRequest(new System.Uri(url),HTTPMethods.Post, OnRequestFinished);
		HttpRequestHead head = new HttpRequestHead();
		head.sid = "";
		head.actionId = actionId;
		head.data = data;
		// Sign is computed from head.data plus a fixed suffix, so it must be set after data;
		// changing data afterwards would leave it stale.
		head.sign = EncryptionAlgorithm.UserMd5(head.data + "YOUR_SIGN_KEY");
		request.RawData = Encoding.UTF8.GetBytes(JsonUtility.ToJson(head));
		request.AddHeader("Content-type", "application/json; charset=utf-8");
		request.SetHeader("Accept", "application/json");
		request.Send();
	}

	private void OnRequestFinished(HTTPRequest request,HTTPResponse response)
	{
		if (response == null)
		{
			return;
		}

		// Bodies are parsed for status 400 as well as 200; a null response, any other status or a
		// nonzero result ends here with no dispatch.
		if (response.StatusCode == 400 || response.StatusCode == 200)
		{
			try
			{
				HttpResponseHead head = JsonUtility.FromJson<HttpResponseHead>(response.DataAsText);
				if (head.result == 0)
				{
					Util.Singleton<Net.NetManager>.Instance.DispatchHttpProto(head.actionId, head.data);
				}
			}
			catch (System.Exception)
			{
				Debug.LogError("接收error");
			}
		}
	}
}
