using System.Collections.Generic;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Domains.Episode.Event;
using Program.Scripts.Domains.Episode.Main;
using UniRx;

namespace Program.Scripts.Domains.Episode
{
    /// <summary>
    /// エピソードに関するデータ処理(データルール)を記述するコンポーネントインターフェース
    /// </summary>
    public interface IEpisodeRepository
    {
        /// <summary>
        /// メインエピソードを取得する
        /// </summary>
        /// <returns>メインストーリー一覧</returns>
        IObservable<List<MainStory>> GetMainStories();

        /// <summary>
        /// キャラクターエピソードを取得する
        /// </summary>
        /// <returns>キャラクターストーリー一覧</returns>
        IObservable<List<CharacterStory>> GetCharacterStories();
        /// <summary>
        /// イベントエピソードを取得する
        /// </summary>
        /// <returns>イベントストーリー一覧</returns>
        IObservable<IList<EventStory>> GetEventStories();

        /// <summary>
        /// 既読したキャラクターエピソードを更新する
        /// </summary>
        IObservable<App.Models.CharacterEpisodeReadResult> ReadCharacterEpisode(ID id);
    }
}
