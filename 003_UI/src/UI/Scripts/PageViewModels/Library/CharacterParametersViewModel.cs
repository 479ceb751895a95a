/*
 * Shows a library entry's stats using only the minimum HP, attack, defence and agility values,
 * read from the content on each access.
 */
using Program.Scripts.Domains.Library.Character;
using UI.Scripts.Interfaces.Character;

namespace UI.Scripts.PageViewModels.Library
{
    public class CharacterParametersViewModel : ICharacterParametersViewModel
    {
        readonly CharacterLibraryContent _content;

        public CharacterParametersViewModel(CharacterLibraryContent content)
        {
            _content = content;
        }

        public int Hp { get { return _content.MinHp; } }
        public int Attack { get { return _content.MinAttack; } }
        public int Defense { get { return _content.MinDefence; } }
        public int Agility { get { return _content.MinAgility; } }
    }
}
