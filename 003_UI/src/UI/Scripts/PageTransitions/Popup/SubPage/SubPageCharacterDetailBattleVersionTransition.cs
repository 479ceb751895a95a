/*
 * Opens the battle version of the character detail sub page. Bind stores a resource ID.
 * BindLoadedModels passes that ID and this transition object to the view's Initialize. Nothing is
 * loaded.
 */
using System.Collections;
using Program.Scripts.Domains.Character;
using UI.Scripts.PageViewModels.UnitPage;
using UI.Scripts.Popup;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class SubPageCharacterDetailBattleVersionTransition : CommonSubPageTransition
    {
        private string _someModel;

        private ResourceID _resourceID;

        /// <summary>
        /// Call this before the page is bound, because BindLoadedModels reads _resourceID.
        /// </summary>
        public void Bind(ResourceID resourceID)
        {
            _resourceID = resourceID;
        }

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<UnitDetailBattleVersionView>();
            view.Initialize(_resourceID, this);
        }
    }
}
