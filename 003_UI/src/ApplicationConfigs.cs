/*
 * Asset class deriving from BaseScriptableObject that groups the serializable settings for API,
 * asset bundles, web socket, sandbox login, TellMe domain and Adjust.
 */
using System;
using com.adjust.sdk;
using UnityEngine;
using Vexe.Runtime.Types;

[Serializable]
public class ApplicationConfigs : BaseScriptableObject {
    public ApiConfig ApiConfig;
    public AssetBundleConfig AssetBundleConfig;
    public WebSocketConfig WebSocketConfig;
    public SandBoxLoginConfig SandBoxLoginConfig;
    public TellMeDomainConfig TellMeDomainConfig;
    public AdjustToolEnvironment AdjustToolEnvironment;
}
