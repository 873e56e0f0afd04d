/*
 * Plain data holder with no behavior; both flags start false.
 */
using UnityEngine;

public class EventData
{
	public string data;
	public bool clickWaitFlag = false;
	public bool itemGet = false;
	public int getItemNumber;
}
