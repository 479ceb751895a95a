/*
 * Picks the socket.io URL template by UseWss: https when true, else http, each with {0} and {1}
 * around a colon.
 */
using System;
using UnityEngine;

[Serializable]
public class WebSocketConfig {
    public bool UseWss = false;

    const string CONNECT_SERVER_FORMAT_WS     = "http://{0}:{1}/socket.io/";
    const string CONNECT_SERVER_FORMAT_WSS     = "https://{0}:{1}/socket.io/";
    
    public string UrlFormat => UseWss ? CONNECT_SERVER_FORMAT_WSS : CONNECT_SERVER_FORMAT_WS;
}
