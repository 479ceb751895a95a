/*
 * Static character profile: name, crown name, resource ID, grade, world ID, character type and
 * message lines. No member is observable, so every value is read as a plain getter.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterInformation
    {
        string Name { get; }

        string CrownName { get; }

        string ResourceId { get; }

        /// <summary>
        /// グレード
        /// </summary>
        int Grade { get; }

        /// <summary>
        /// 所属ワールド
        /// </summary>
        int WorldId { get; }

        CharacterType CharacterType { get; }

        /// <summary>
        /// 作中で親密度が上がるごとに表示される台詞
        /// </summary>
        List<string> MessageText { get; }
    }
}
