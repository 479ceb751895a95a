/*
 * Per-line text data: the body, the speaker name and the voice resource ID. Each page's
 * BaseViewModel has this type.
 */
namespace UI.Scripts.Interfaces.MessageWindow
{
    /// <summary>
    /// メッセージウィンドウ全体の基底ビューモデル
    /// </summary>
    public interface IMessageWindowBaseViewModel
    {
        string MessageBody { get; }
        string CharacterName { get; }
        string VoiceResourceId { get; }
    }
}
