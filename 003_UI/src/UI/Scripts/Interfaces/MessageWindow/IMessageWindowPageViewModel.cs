namespace UI.Scripts.Interfaces.MessageWindow
{
    /// <summary>
    /// One page of a message window, which can show characters in the left, right and centre slots.
    /// </summary>
    public interface IMessageWindowPageViewModel
    {
        /// <summary>
        /// メッセージウィンドウの基本情報（メッセージ本文、話者名、ボイスのResourceID など）
        /// </summary>
        IMessageWindowBaseViewModel BaseViewModel { get; }

        /// <summary>
        /// 左側キャラクターの hasChar_L / charaImage_L
        /// 右寄せだが画像表示上は左に出す「右寄せ左側キャラ」を含め、
        /// どちらも「左にいるキャラクター」として表現する
        /// </summary>
        IMessageWindowCharacterViewModel LeftCharacterViewModel { get; }

        /// <summary>
        /// 右側キャラクターの hasChar_R / charaImage_R
        /// 左寄せモードの「本来 right 側にいるキャラ」を含む
        /// </summary>
        IMessageWindowCharacterViewModel RightCharacterViewModel { get; }
        
        /// <summary>
        /// 中央側キャラクターの hasChar_C / charaImage_C
        /// ボスキャラを「中央寄せ」で表示する場合に使用。
        /// </summary>
        IMessageWindowCharacterViewModel CenterCharacterViewModel { get; }

        /// <summary>
        /// Helpers that tell whether each slot has a character to show.
        /// </summary>
        bool HasLeftCharacter();
        bool HasRightCharacter();
        bool HasCenterCharacter();
    }
}
