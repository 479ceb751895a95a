/*
 * Builds the state for one login bonus sheet from its reward list and today's index. The
 * constructor computes, once, the notices for today's and the next reward, whether the sheet is
 * completed, and whether a new sheet follows. NextTransition then leaves the page in one of two
 * ways. It either fetches fresh login bonus data and opens another login bonus page, or it opens
 * the my page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.LoginBonus;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.PageTransitions.LoginBonus;
using UI.Scripts.PageTransitions.Mypage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusViewModel : ILoginBonusViewModel
    {
        public LoginBonusViewModel(
            string backgroundImageResourceID,
            ILoginBonusNaviCharaViewModel naviCharaViewModel,
            ILoginBonusTitleLogoViewModel titleLogoViewModel,
            List<ILoginBonusRewardViewModel> rewardViewModelList,
            int todayAcquiredRewardIndex,
            bool isSheetLoop,
            ILoginBonusSESetViewModel seSetViewModel,
            ILoginBonusVoiceSetViewModel voiceSetViewModel,
            string voiceSetID,
            bool isNextLoginBonus
        )
        {
            BackgroundImageResourceID = backgroundImageResourceID;
            NaviCharaViewModel = naviCharaViewModel;
            TitleLogoViewModel = titleLogoViewModel;
            RewardViewModelList = rewardViewModelList;
            TodayAcquiredRewardIndex = todayAcquiredRewardIndex;
            IsSheetLoop = isSheetLoop;
            SESetViewModel = seSetViewModel;
            VoiceSetViewModel = voiceSetViewModel;
            VoiceSetID = voiceSetID;
            // ElementAtOrDefault yields null for an index outside the list, so the notice becomes
            // null instead of throwing. With 7 rewards and index 6, today's notice is built and
            // the next one is null.
            TodayRewardNoticeViewModel = ConvertToRewardNoticeViewModel(RewardViewModelList.ElementAtOrDefault(TodayAcquiredRewardIndex));
            NextRewardNoticeViewModel = ConvertToRewardNoticeViewModel(RewardViewModelList.ElementAtOrDefault(TodayAcquiredRewardIndex + 1));
            // With 7 rewards, index 6 gives 7 >= 7, which is true, and index 5 gives 6 >= 7, which
            // is false. An empty list counts as completed for any non-negative index.
            IsCompleted = TodayAcquiredRewardIndex + 1 >= RewardViewModelList.Count; 
            // Only a looping sheet that has just run out signals a new sheet; a completed
            // non-looping sheet stays false.
            IsNewSheetChanging = IsSheetLoop && IsCompleted;
            _isNextLoginBonus = isNextLoginBonus;
        }
        
        public string BackgroundImageResourceID { get; }
        public ILoginBonusNaviCharaViewModel NaviCharaViewModel { get; }
        public ILoginBonusTitleLogoViewModel TitleLogoViewModel { get; }
        public List<ILoginBonusRewardViewModel> RewardViewModelList { get; }
        public int TodayAcquiredRewardIndex { get; }
        public bool IsSheetLoop { get; }
        public ILoginBonusSESetViewModel SESetViewModel { get; }
        public ILoginBonusVoiceSetViewModel VoiceSetViewModel { get; }
        public ILoginBonusRewardNoticeViewModel TodayRewardNoticeViewModel { get; }
        public ILoginBonusRewardNoticeViewModel NextRewardNoticeViewModel { get; }
        public string VoiceSetID { get; }
        public bool IsCompleted { get; }
        public bool IsNewSheetChanging { get; }
        
        private readonly bool _isNextLoginBonus;
        
        public void NextTransition()
        {
            if (_isNextLoginBonus)
            {
                // The fetch is asynchronous, so the transition runs inside the subscription once
                // data arrives. On error the failure is only logged and this method starts no
                // transition.
                LoginBonusComponent.GetInstance().GetLoginBonusData()
                    .Subscribe(loginBonusData =>
                        {
                            LoginBonusTransition loginBonusTransition = PageRouter.Instance
                                .GetTransition<LoginBonusTransition>();
                            loginBonusTransition.Bind(loginBonusData);
                            TransitionController.Instance.Transition(loginBonusTransition);
                        }, ex =>
                        {
                            Debug.LogError("読み込み失敗" + ex);
                        });
            }
            else
            {
                // TitleOfter is called on the my page transition before it is handed to
                // TransitionController.
                MypageTransition loginBonusTransition = PageRouter.Instance
                    .GetTransition<MypageTransition>();
                loginBonusTransition.TitleOfter();
                TransitionController.Instance.Transition(loginBonusTransition);
            }
        }
        
        private static ILoginBonusRewardNoticeViewModel ConvertToRewardNoticeViewModel(ILoginBonusRewardViewModel rewardViewModel)
        {
            if (rewardViewModel == null)
            {
                return null;
            }
            // Each case casts to the concrete class whose constructor sets that tag, so the tag
            // and the class must agree. Tags outside these three, like a null input, yield a null
            // notice.
            switch (rewardViewModel.LoginBonusRewardType)
            {
                case UIEnum.LoginBonusRewardType.Character:
                    return new LoginBonusCharacterRewardNoticeViewModel(rewardViewModel as LoginBonusCharacterRewardViewModel);
                case UIEnum.LoginBonusRewardType.Equipment:
                    return new LoginBonusEquipmentRewardNoticeViewModel(rewardViewModel as LoginBonusEquipmentRewardViewModel);
                case UIEnum.LoginBonusRewardType.Item:
                    return new LoginBonusItemRewardNoticeViewModel(rewardViewModel as LoginBonusItemRewardViewModel);
                default:
                    return null;
            }
        }
    }
}
