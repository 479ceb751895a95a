// Stand-in for the web view plug-in (WebViewObject): a native browser view laid over the game. Nothing is shown
// here; it keeps the page asked for, its headers, margins and visibility, as the view would hold them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    private Action<string> _onLink;
    private readonly Dictionary<string, string> _headers = new Dictionary<string, string>();
    private string _url;
    private int[] _margins = new int[4];
    private bool _visible;

    public void Init(Action<string> onLink)
    {
        _onLink = onLink;
    }

    public void AddCustomHeader(string key, string value)
    {
        _headers[key] = value;
    }

    public void LoadURL(string url)
    {
        _url = url;
        Debug.Log("[WebView] " + url);
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
        _margins = new[] { left, top, right, bottom };
    }

    public void SetVisibility(bool visible)
    {
        _visible = visible;
    }
}
