/*
 * Serves the character evolution screens from one lazily created instance holding two
 * repositories. Evolution and the detail lookup for several characters go through the character
 * repository. The preview of a character after evolution comes from the evolution prediction
 * repository. Each call returns the repository's observable unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Evolution;
using UniRx;

namespace Program.Scripts.Components.Character
{
    public class CharacterEvolutionComponent
    {
        private readonly ICharacterRepository _characterRepository;
        /// <summary>
        /// The source used only by GetEvolutionPredictionCharacter.
        /// </summary>
        private readonly IEvolutionPredictionCharacterRepository _predictionRepository;
        
        private static CharacterEvolutionComponent _instance;

        private CharacterEvolutionComponent(ICharacterRepository characterRepository, IEvolutionPredictionCharacterRepository predictionRepository)
        {
            _characterRepository = characterRepository;
            _predictionRepository = predictionRepository;
        }
        
        public static CharacterEvolutionComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                // Pairs the shared character repository with the shared prediction repository on
                // first access.
                _instance = new CharacterEvolutionComponent(CharacterRepository.GetInstance(), EvolutionPredictionCharacterRepository.Instance);
                return _instance;
            }
        }
        
        /// <summary>
        /// キャラクター進化
        /// </summary>
        public IObservable<EvolutionUnitResult> Evolution(UniqueID id)
        {
            // Takes a unique ID for a single owned character.
            return _characterRepository.Evolution(id);
        }
        /// <summary>
        /// 複数キャラクター詳細情報 取得
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IObservable<List<CharacterDetail>> GetCharacterDetailListByIds(List<ID> ids)
        {
            // Takes ID values, not UniqueID, and returns one detail per entry as the repository
            // supplies them.
            return _characterRepository.GetByIdList(ids);
        }

        /// <summary>
        /// キャラクター進化表示用パラメータ
        /// </summary>
        public IObservable<CharacterDetail> GetEvolutionPredictionCharacter(UniqueID id)
        {
            // Reads from the prediction repository, not the character repository, so a preview
            // does not evolve the character.
            return _predictionRepository.GetEvolutionPredictionCharacterParameter(id);
        }
    }
}
