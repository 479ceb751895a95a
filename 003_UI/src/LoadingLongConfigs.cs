/*
 * One serializable loading entry: ID, title, body text in a 1 to 200 line text area, and a
 * background sprite.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;


[Serializable]
public class LoadingLongConfigs
{
    [Header("LoadingLong識別ID")] public int Id;
    [Header("タイトル名")] public string TitleText;
    [Header("本文")] [TextArea(1, 200)] public string BodyText;
    [Header("壁紙画像")] public Sprite BackgroundImage;
}
