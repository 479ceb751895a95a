using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UniRx;

namespace UI.Scripts.Interfaces.Character.Common
{
    /// <summary>
    /// キャラクター情報が見れるサムネイルの抽象クラス(ステータスあり)
    /// </summary>
    /// <remarks>
    /// キャラクターサムネイルと名前の情報を持つ
    /// 本体もしくはサポートの枠がlockされているかどうかは実装する人間が決める
    /// </remarks>
    public interface ICommonThumbnailCharacterStatusViewModel
    {
        /// <summary>
        /// 名前の取得
        /// </summary>
        string Name { get; }
        
        /// <summary>
        /// 選択されているかどうか
        /// </summary>
        IObservable<bool> IsSelected { get; }
        
        /// <summary>
        /// 選択順序の表示を行うかどうか
        /// </summary>
        bool IsDisplayNumber { get; }

        /// <summary>
        /// Thumbnail shown on the plate, next to Name.
        /// </summary>
        ICommonCharacterThumbnailViewModel CharacterThumbnailViewModel { get; }
        
        /// <summary>
        /// 選択した順序
        /// </summary>
        IReactiveProperty<PartyCompositionOrder> CompositionOrder { get; }
        
        /// <summary>
        /// パラメータ情報を返すViewModel
        /// </summary>
        ICharacterParametersViewModel CharacterParametersViewModel { get; }

        /// <summary>
        /// 署名用のEventTrigger.Entryに置換する
        /// ボタン表示出すならします
        /// </summary>
        void OnClickPlate(); 
        
        /// <summary>
        /// 署名用のEventTrigger.Entryに置換する
        /// ボタン表示出すならします
        /// </summary> 
        void OnLongPressPlate();
    }
}
