/*
 * Accepts a character when its Spec.CharacterType is among the types marked true in the selection;
 * when no entry is true, including an empty dictionary, every character passes. For example,
 * {Attacker: true, Healer: true, Defender: false} accepts Attackers and Healers and rejects
 * Defenders and Tricky characters. A type missing from the dictionary counts as unselected, so it
 * is rejected as soon as any other type is true.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Interface.Filter;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Filter
{
    public class CharacterTypeFilter : ISpecification<Character>
    {
        private readonly Dictionary<CharacterType, bool> _characterTypeSelection;
        
        public CharacterTypeFilter(Dictionary<CharacterType, bool> characterTypeSelection)
        {
            _characterTypeSelection = characterTypeSelection;
        }

        public bool IsSatisfiedBy(Character content)
        {
            // 選択されているキャラクタータイプ一覧が空ならばtrue
            if (_characterTypeSelection.All(x => !x.Value))
            {
                return true;
            }
            
            // 選択されているキャラクタータイプ一覧
            var selectedCharacterTypes = _characterTypeSelection
                .Where(pair => pair.Value)
                .Select(pair => pair.Key);

            // そのキャラが持つキャラクタータイプがその選択リストに存在するかどうか
            return selectedCharacterTypes.Contains(content.Spec.CharacterType);
        }
    }
}
