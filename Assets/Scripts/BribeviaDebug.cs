/*
 * Provides static logging calls shaped like Unity's Debug methods, but every body is empty, so
 * each call returns without logging anything.
 */
using UnityEngine;

public class BribeviaDebug : MonoBehaviour
{	
	public static void Log(object message)
	{
	}
	
	public static void Log(object message, Object context)
	{
	}
	
	public static void LogError(object message)
	{
	}
	
	public static void LogError(object message, Object context)
	{
	}
	public static void LogException(System.Exception exception)
	{
	}
	public static void LogError(System.Exception exception, Object context)
	{
	}
	public static void LogWarning(object message)
	{
	}
	
	public static void LogWarning(object message, Object context)
	{
	}
}
