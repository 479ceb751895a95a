/*
 * Serializable holder for the API base URL, tagged with HideAttribute.
 */
using System;
using UnityEngine;
using Vexe.Runtime.Types;

[Serializable]
public class ApiConfig {
    [HideAttribute][SerializeField] public string BaseUrl;
}
