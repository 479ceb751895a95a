/*
 * Serializable pair of a button prefab and the label text for it.
 */
using System;
using UnityEngine;

[Serializable]
public class PopupButtonConfig
{
    public GameObject ButtonPrefab;
    public string Text;
} 
