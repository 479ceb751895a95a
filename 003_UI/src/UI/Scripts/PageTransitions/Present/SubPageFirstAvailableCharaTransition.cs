/*
 * Shows the popup listing newly acquired characters. SetNewCharacters stores the acquisition
 * records. BindLoadedModels turns each record into a character information view model and binds
 * the resulting list to the popup view. Nothing is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageViewModels.Character;
using UI.Scripts.PageViewModels.Popup.SubPage;

namespace UI.Scripts.PageTransitions.Present
{
    public class SubPageFirstAvailableCharaTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Must be set before BindLoadedModels, which enumerates it with no null check.
        /// </summary>
        private List<NewCharacterAcquired> _newCharacters;
        
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = GetPopupInstance<SubPageFirstAvailableCharaView>();
            // Keeps the order of _newCharacters. Cast changes only the element type of the list to
            // the interface the view expects.
            var characterInfoList = _newCharacters.Select(CreateCharaInformation).Cast<ICharacterInformation>().ToList();
            view.Bind(characterInfoList);
        }
        
        public void SetNewCharacters(List<NewCharacterAcquired> newCharacters)
        {
            _newCharacters = newCharacters;
        }
        
        /// <summary>
        /// Copies only the non-empty messages. A record with messages "a", "", null and "b" yields
        /// the list "a", "b". The crown name and world ID are unwrapped to their Value before they
        /// are passed on.
        /// </summary>
        private CharacterInformationViewModel CreateCharaInformation(NewCharacterAcquired newCharacterAcquired)
        {
            var list = new List<string>();
            foreach (var newCharacterMessage in newCharacterAcquired.NewCharacterMessage)
            {
                if(string.IsNullOrEmpty(newCharacterMessage))
                    continue;
                list.Add(newCharacterMessage);
            }
            
            return new CharacterInformationViewModel(
                    newCharacterAcquired.ResourceID,
                    newCharacterAcquired.Name,
                    newCharacterAcquired.CrownName.Value,
                    newCharacterAcquired.Grade,
                    newCharacterAcquired.WorldID.Value,
                    newCharacterAcquired.CharacterType,
                    list);
        }
    }
}
