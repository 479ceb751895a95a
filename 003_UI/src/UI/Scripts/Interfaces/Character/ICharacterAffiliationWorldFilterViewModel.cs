/*
 * Affiliated world filter window: each CharacterAffiliationWorldCategory maps to an on/off flag
 * that the world specification reads. The window has reset and apply button handlers and a
 * Unit-only OnChange stream.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterAffiliationWorldFilterViewModel
    {
        /// <summary>
        /// Subscribers reread CharacterAffiliationWorldFilter after each signal, because the stream
        /// itself carries no data.
        /// </summary>
        IObservable<Unit> OnChange { get; }
        
        /// <summary>
        /// CharacterAffiliationWorldSpecification用フィルタデータ受け渡し
        /// </summary>
        Dictionary<CharacterAffiliationWorldCategory, bool> CharacterAffiliationWorldFilter { get; }
            
        /// <summary>
        /// 所属世界詳細ウィンドウ リセットボタン
        /// </summary>
        void OnClickResetButton();

        /// <summary>
        /// 所属世界詳細ウィンドウ 決定ボタン
        /// </summary>
        void OnClickChangeButton();

    }
}
