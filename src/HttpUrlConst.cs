/*
 * Maps integer action IDs to endpoint URLs built from five private base addresses.
 */
using UnityEngine;
using System.Collections.Generic;

public class HttpUrlConst {

	private static string Web_UserCenter = "http://192.168.1.254:8080/client/request";
	private static string Web_GameCenter = "http://192.168.1.14:8802/gc";
	private static string Web_PayCenter = "http://192.168.1.14:8802/pc";
	private static string Web_GameTop = "http://192.168.1.14:8802/gt";
	private static string Web_MainGame = "http://192.168.1.254:8080/client/request";

	/// <summary>
	/// All eleven listed IDs (1001, 2001 to 2005, 4001 to 4005) map to Web_MainGame. Reading an
	/// unlisted ID through the indexer throws KeyNotFoundException; TryGetValue avoids that.
	/// </summary>
	public static Dictionary<int,string> Web_Urls = new Dictionary<int, string>()
		{
			{1001, Web_MainGame},

			{2001, Web_MainGame},
			{2002, Web_MainGame},
			{2003, Web_MainGame},
			{2004, Web_MainGame},
			{2005, Web_MainGame},

			{4001, Web_MainGame},
			{4002, Web_MainGame},
			{4003, Web_MainGame},
			{4004, Web_MainGame},
			{4005, Web_MainGame},
		};
}
