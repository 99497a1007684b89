using UnityEngine;

public delegate void AVHouseAdsFetchedHandler();

public class AVHouseAdManager : MonoBehaviour
{
	public static AVHouseAdManager Instance { get { return null; } }
	public void GetXMLFromServer(bool flag) { }
	public event AVHouseAdsFetchedHandler OnAdsFetched;
}
