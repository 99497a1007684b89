/*
 * Menu screen whose start and per-frame update hooks do nothing.
 */
using UnityEngine;

public class RoomScreen : Menu
{
	void Start()
	{
	
	}
	public void MyUpdate()
	{
	
	}
	
}
