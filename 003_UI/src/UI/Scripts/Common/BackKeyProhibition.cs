/*
 * Decides whether the back key may act, with one check for an open popup and one for the current
 * page. Both refuse everything outside the scene named "OutGame". Inside it, they match the
 * current transition's name against a fixed list and then test popup buttons, loading state or
 * scenario playback. CheckUserInput calls IsProhibitPopup only when a popup is open, and
 * IsProhibitPage otherwise.
 */
using System.Collections.Generic;
using Adventure.Scripts;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Mypage;
using UI.Scripts.Route;
using UnityEngine.SceneManagement;

namespace UI.Scripts.Common
{
    public class BackKeyProhibition
    {
        private readonly List<string> _prohibitPopupList;
        private readonly List<string> _prohibitPageList;

        public BackKeyProhibition()
        {
            // These names are compared exactly with the current popup transition's name, and a
            // popup listed here blocks the back key.
            _prohibitPopupList = new List<string>
            {
                "GachaAnimationDesignatedTransition",
                "CacheClearTransition",
                "MessageWindowTransition",
                "AgeVerificationTransiton",
                "CharacterEnhanceResultTransition",
                "CharacterEvolutionResultTransition",
                "UnitBreakLimitResultTransition",
                "SubPageFirstAvailableCharaTransition",
				"EquipmentEnhanceResultTransition"
            };

            _prohibitPageList = new List<string>
            {
                "TitleAppTransition",
                "DownloadTransition",
                "MypageTransition",
                "MaintenanceTransition",
                "LoginBonusTransition",
                "BulkDownloadTransition"
            };
        }

        public bool IsProhibitPopup()
        {
            if (SceneManager.GetActiveScene().name != "OutGame")
            {
                return true;
            }

            var popupTransition = PopupController.Instance.CurrentPopupTransition;

            if (_prohibitPopupList.Contains(popupTransition.name))
            {
                return true;
            }

            // A common popup with exactly one button is also kept open, so the back key never
            // dismisses it.
            if (popupTransition is CommonPopupTransition &&
                (popupTransition as CommonPopupTransition).GetButtonNum() == 1)
            {
                return true;
            }

            return false;
        }

        public bool IsProhibitPage()
        {
            if (SceneManager.GetActiveScene().name != "OutGame")
            {
                return true;
            }

            var currentPageTransisiton = SingletonMonoBehaviour<PageRouter>.Instance.CurrentPageTransition;

            if (_prohibitPageList.Contains(currentPageTransisiton.name))
            {
                return true;
            }

            // Even on an allowed page, the key is refused while the short loading layer is shown,
            // while the next page is still loading, or while a scenario has started playing.
            if (LoadingShortTransition.IsLoading())
            {
                return true;
            }

            var nextPageTransition = SingletonMonoBehaviour<PageRouter>.Instance.NextPageTransition;

            if (nextPageTransition != null)
            {
                if (nextPageTransition.IsLoading())
                {
                    return true;
                }
            }

            if (AdvController.Instance.IsStartPlayScenario())
            {
                return true;
            }

            return false;
        }
    }
}
