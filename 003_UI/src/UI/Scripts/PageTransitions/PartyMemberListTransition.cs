/*
 * Popup that shows party member thumbnails. Bind stores the caller's data, and LoadAsync only
 * waits a single frame. BindLoadedModels then builds a PartyOrganizationCharacterListViewModel
 * from the thumbnails and the friend and supporter flags and binds it to the page's view.
 */
using System.Collections;
using System.Collections.Generic;
using BattleStage.Scripts.Domain;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageTransitions
{
    public class PartyMemberListTransition : PopupTransition
    {
        List<IPartyMemberThumbnailViewModel> _thumbnailViewModelList;        
        int _partyIndex;
        OracleAssist _oracleAssist;
        bool _hasSupporter;
        bool _isFriend;

        public PartyMemberListTransition()
        {
        }

        public override IEnumerator LoadAsync()
        {
            // In a Unity coroutine, yielding null waits one frame.
            yield return null;
        }

        public override void BindLoadedModels()
        {
            // Only the thumbnails, the friend flag and the supporter flag reach the view model.
            var viewModel = new PartyOrganizationCharacterListViewModel(_thumbnailViewModelList, _isFriend, _hasSupporter);
            var view = PageInstance.GetComponent<PartyOrganizationCharacterListView>();

            view.Bind(viewModel,false);
        }
        
        /// <summary>
        /// Must be called before BindLoadedModels, since that method reads only what this stores.
        /// </summary>
        public void Bind(List<IPartyMemberThumbnailViewModel> thumbnailViewModelList, List<IPartyOrganizationMemberViewModel> memberViewModelList, OracleAssist oracleAssist, int partyIndex, bool hasSupporter, bool isFriend)
        {
            _thumbnailViewModelList = thumbnailViewModelList;
            _partyIndex = partyIndex;
            _oracleAssist = oracleAssist;
            _hasSupporter = hasSupporter;
            _isFriend = isFriend;
        }
    }
}
