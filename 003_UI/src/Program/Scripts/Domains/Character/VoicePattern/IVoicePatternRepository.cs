using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Character.VoicePattern
{
    /// <summary>
    /// キャラクターの感情別ボイスパターンのリポジトリインターフェース
    /// </summary>
    public interface IVoicePatternRepository
    {
        /// <summary>
        /// キャラクターの感情別ボイスパターンのテーブルを取得する
        /// </summary>
        IObservable<List<VoicePattern>> GetList();

        /// <summary>
        /// キャラクターの感情別ボイスパターンのテーブル更新(キャッシュ更新)
        /// </summary>
        IObservable<Unit> RefreshList();
    }
}
