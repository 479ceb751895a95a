/*
 * Backs the character menu. Each of the six button handlers plays the page-transition voice for
 * the stored resource ID, then routes to one unit page (party, list, sale, enhance, evolution or
 * break limit) with isStack false. The constructor only decides which resource ID the voice uses.
 */
using UI.Scripts.Interfaces.MyPage;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Equipment;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.Route;
using UI.Scripts.Voice;
using UniRx;
using UnityEngine;

namespace  UI.Scripts.PageViewModels.Popup.SubPage
{
    
    public class IndexCharaViewModel : IIndexCharaViewModel {

        private string _resourceID;

        /// <summary>
        /// _resourceID starts empty and takes resourceID only when isMypage is true and resourceID
        /// is not null. A null argument or a non-mypage caller leaves the voice with an empty ID.
        /// </summary>
        public IndexCharaViewModel(bool isMypage, string resourceID, GameObject view)
        {
            _resourceID = string.Empty;
            // 表示
            if (isMypage)
            {
                if(resourceID == null)
                {
                    return ;
                }
                _resourceID = resourceID;
            }         
        }
        public void OnClickPartyButton()
        {
            // Every handler here follows the same two steps, voice then transition. A new button
            // should keep that order to behave like the others.
            CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);

            PageRouter.Instance.DoTransition<UnitPartyTransition>(isStack: false);
        }

        public void OnClickListButton()
        {
            CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);

            PageRouter.Instance.DoTransition<UnitListTransition>(isStack: false);

        }

        public void OnClickUnitSaleButton()
        {
            CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);

            PageRouter.Instance.DoTransition<UnitSaleTransition>(isStack: false);
        }
        
        public void OnClickEnhanceButton()
        {
            CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);

            PageRouter.Instance.DoTransition<CharacterEnhanceTransition>(isStack: false);
        }

        public void OnClickEvolutionButton()
        {
            CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);

            PageRouter.Instance.DoTransition<UnitEvolutionTransition>(isStack: false);
        }

        public void OnClickBreakLimitButton()
        {
            CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);

            PageRouter.Instance.DoTransition<CharacterBreakLimitTransition>(isStack: false);
        }
    }
}
