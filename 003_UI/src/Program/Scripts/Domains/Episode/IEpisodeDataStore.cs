using System.Collections.Generic;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Domains.Episode.Event;
using Program.Scripts.Domains.Episode.Main;
using UniRx;

namespace Program.Scripts.Domains.Episode
{
    /// <summary>
    /// エピソードに関するデータ処理(DataStore)を記述するインターフェース
    /// </summary>
    public interface IEpisodeDataStore
    {
        /// <summary>
        /// メインストーリーを取得する
        /// </summary>
        /// <returns>メインストーリー一覧</returns>
        IObservable<List<MainStory>> GetMainStories();

        /// <summary>
        /// キャラクターストーリーを取得する
        /// </summary>
        /// <returns>キャラクターストーリー一覧</returns>
        IObservable<List<CharacterStory>> GetCharacerStories();

        /// <summary>
        /// イベントストーリーを取得する
        /// </summary>
        /// <returns>イベントストーリー一覧</returns>
        IObservable<IList<EventStory>> GetEventStories();

        /// <summary>
        /// キャラクターエピソード既読
        /// </summary>
        IObservable<App.Models.CharacterEpisodeReadResult> ReadCharacterEpisode(ID id);
    }
}
