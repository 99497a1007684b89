/*
 * Reports whether the iOS device is an iPad, and the answer is always false.
 */
using UnityEngine;

internal class AVIPhoneInterface
{
	public static bool iOSDeviceIsIpad()
	{
		return false;
	}
}
