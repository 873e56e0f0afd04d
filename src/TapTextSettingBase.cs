/*
 * One line's data: its ID, room number, text, se key and continuation flag, all as public fields.
 */
using UnityEngine;
using DG.Tweening;

public class TapTextSettingBase
{
    public string id;
    public int roomNumber;
    public string text;
    public string se;
    public bool continuation;
}
