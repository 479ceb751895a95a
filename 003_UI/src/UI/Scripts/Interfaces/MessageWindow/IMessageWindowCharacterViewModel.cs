/*
 * Image ID and flip flag for one character slot; HasCharacter tells whether the slot is filled.
 */
namespace UI.Scripts.Interfaces.MessageWindow
{
    /// <summary>
    /// メッセージウィンドウに表示するキャラクター情報のビューモデル
    /// 左寄せ・右寄せ両方を同じものとして扱う
    /// </summary>
    public interface IMessageWindowCharacterViewModel
    {
        string CharacterImageID { get; }
        bool HorizontalFlip { get; }
        bool HasCharacter();
        /// <summary>
        /// This is a typed overload, not an override. The interface declares no
        /// IEquatable&lt;T&gt;, so default comparers still call object.Equals.
        /// </summary>
        bool Equals(IMessageWindowCharacterViewModel other);
    }
}
