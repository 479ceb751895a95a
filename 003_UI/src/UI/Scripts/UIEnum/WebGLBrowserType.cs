namespace UI.Scripts.UIEnum {
    /// <summary>
    /// The browser a WebGL build runs in; None outside a browser.
    /// </summary>
    public enum WebGLBrowserType {
        None,
    }
}
