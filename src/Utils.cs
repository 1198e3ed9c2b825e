/*
 * Screen-size helpers that scale values laid out for a 960 x 640 reference screen to the current
 * screen, plus checks for the back key and network reachability.
 */
using UnityEngine;

public class Utils
{


	/// <summary>
	/// Maps a reference x to pixels as valX * Screen.width / 960; e.g. 480 on a 1920-wide screen
	/// gives 960. percX does the same, and the y versions use 640 and Screen.height.
	/// </summary>
	public static float getX(float valX)
	{
		float tempX = ((valX / 960) * 100);
		tempX = (tempX / 100) * Screen.width;
		return tempX;
	}

	public static float getY(float valY)
	{
		float tempY = ((valY / 640) * 100);
		tempY = (tempY / 100) * Screen.height;
		return tempY;
	}

	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}


	public static float percX(float valX)
	{
		float tempX = ((valX / 960) * 100);
		tempX = (tempX / 100) * Screen.width;
		return tempX;
	}

	public static float percY(float valY)
	{
		float tempY = ((valY / 640) * 100);
		tempY = (tempY / 100) * Screen.height;
		return tempY;
	}

	public static Vector3 getVector3(Vector3 vect)
	{
		// Multiplies x by the current aspect ratio over the 3:2 reference; at 1920 x 1080 the
		// factor is about 1.19, while y and z stay unchanged.
		vect.x = vect.x * 640 / 960 * Screen.width / Screen.height;
		return vect;
	}

	/// <summary>
	/// Applies that same factor to local scale x and local position x only.
	/// </summary>
	public static void makeMultiresObject(Transform obj)
	{
		float localScaleX = obj.localScale.x;
		float localScaleY = obj.localScale.y;

		float tempX = localScaleX * 640 / 960 * Screen.width / Screen.height;
		float tempY = localScaleY * 960 / 640 * Screen.width / Screen.height;

		obj.localScale = new Vector3(tempX, obj.localScale.y, obj.localScale.z);

		float xPos = obj.localPosition.x * 640 / 960 * Screen.width / Screen.height;

		obj.localPosition = new Vector3(xPos, obj.localPosition.y, obj.localPosition.z);
	}

	public static float getMultiObjectX(Transform obj)
	{
		float localScaleX = obj.localScale.x;

		float tempX = localScaleX * 640 / 960 * Screen.width / Screen.height;

		return tempX;
	}


	public static float getMultiObjectY(Transform obj)
	{
		float localScaleY = obj.localScale.y;

		return localScaleY * 960 / 640 * Screen.width / Screen.height;
	}

	public static float getMultiObjPosX(float x)
	{
		float tempX = x * 640 / 960 * Screen.width / Screen.height;
		return tempX;
	}

	public static bool isInternetConnected()
	{
		// Counts both local-network and carrier connections as online.
		return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
	}
}
