/*
 * Groups a named character's episodes into two ICharacterEpisodeViewModel lists, normal and
 * secret, with a final-episode observable of the same element type as
 * ShowEndEpisodeReadingObservable on those entries.
 */
using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.Interfaces.Episode
{
    public interface ICharacterSceneCardViewModel
    {
        /// キャラ名
        string CharacterName { get; }
        /// 通常回想エピソード情報
        List<ICharacterEpisodeViewModel> CharacterNormalEpisodeViewModel { get; }
        /// 資料回想エピソード情報
        List<ICharacterEpisodeViewModel> CharacterSecretEpisodeViewModel { get; }
        // キャラ回想最終話読了時のポップアップ (View → OutputView → Presenter の順で動作)
        IObservable<ICharacterEpisodeViewModel> ShowEndEpisodeReadingPopupObservable { get; }
    }
}
