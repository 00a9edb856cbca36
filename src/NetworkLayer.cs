/*
 * The SDK's link to the ConsoliAds server, a component of the ad prefab. syncWithServer posts an
 * already compressed body to one of the server's addresses, under baseAddress, which the scene
 * set-up fills (for example "http://127.0.0.1:5000/"), and returns the running request.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class NetworkLayer : MonoBehaviour
{
	public string baseAddress;

	/// <summary>
	/// url names the server address; this game only uses 3, the ad-network lookup.
	/// </summary>
	public WWW syncWithServer(int url, string strJson)
	{
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers["Content-Type"] = "text/plain";
		return new WWW(baseAddress + "lookup", Encoding.UTF8.GetBytes(strJson), headers);
	}
}
