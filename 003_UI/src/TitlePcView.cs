/// <summary>
/// Subclass of TitleAppView that adds no members, so it behaves exactly like TitleAppView.
/// </summary>
public class TitlePcView : TitleAppView
{
}
