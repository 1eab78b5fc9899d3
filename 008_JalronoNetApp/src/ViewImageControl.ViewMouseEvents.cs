namespace Jalrono.Net.App
{
    /// <summary>
    /// Handles the event of the ViewImage control
    /// </summary>
    /// <param name="sender"></param>
    public delegate void ViewImageEventHandler(ViewImageControl sender);

    /// <summary>
    /// Handles the event of the mouse actions on a ViewImage
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="xData"></param>
    public delegate void ViewImageMouseInvokedHandler(ViewImageControl sender, CLUViz.Net.SMouseEventData xData);

    public delegate void ViewImageScriptLoadedHandler();

    public delegate void RxHandler();

    public delegate void EnableHandler(bool bEnabled);
}
