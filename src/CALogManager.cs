/*
 * The SDK's log: one shared instance that writes its lines to the Unity log.
 */
using UnityEngine;

public class CALogManager
{
	public static readonly CALogManager Instance = new CALogManager();

	public void Log(string message)
	{
		Debug.Log(message);
	}

	public void LogError(string message)
	{
		Debug.LogError(message);
	}
}
