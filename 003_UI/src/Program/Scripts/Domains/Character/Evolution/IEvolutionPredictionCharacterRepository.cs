using UniRx;

namespace Program.Scripts.Domains.Character.Evolution
{
    /// <summary>
    /// 進化予測キャラクターのリポジトリインターフェース
    /// </summary>
    public interface IEvolutionPredictionCharacterRepository
    {
        /// <summary>
        /// 進化予測キャラクターのパラメーターを取得する
        /// </summary>
        IObservable<CharacterDetail> GetEvolutionPredictionCharacterParameter(UniqueID id);
    }
}
