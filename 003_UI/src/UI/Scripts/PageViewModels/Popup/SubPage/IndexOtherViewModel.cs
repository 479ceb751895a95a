/*
 * Backs the 'other' menu popup. Page-level entries (help, items, library, inquiry, episode
 * reading) close this popup and route to their page with isStack false. Profile, settings, game
 * option and data linkage instead open another popup through TransitionController without closing
 * this one. The observer passed to the constructor is handed to the profile popup.
 */
using System;
using UI.Scripts.Interfaces.MyPage;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.PageTransitions.Help;
using UI.Scripts.PageTransitions.Inquiry;
using UI.Scripts.PageTransitions.Item;
using UI.Scripts.PageTransitions.LibraryMain;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Profile;
using UI.Scripts.UIEnum;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using Program.Scripts.Domains.Character;

namespace  UI.Scripts.PageViewModels.Popup.SubPage
{
    public class IndexOtherViewModel : IIndexOtherViewModel {

        readonly IObserver<Unit> _partnerCharaChanged;

        public IndexOtherViewModel(IObserver<Unit> partnerCharaChanged)
        {
            _partnerCharaChanged = partnerCharaChanged;
        }

        void Close()
        {
            // Subscribing starts the Close coroutine. It is not awaited, so the page transition
            // that follows is requested while the popup is still closing.
            Observable.FromCoroutine(PopupController.Instance.Close).Subscribe();        
        }

        public void OnClickHelp()
        {
            Close();
            PageRouter.Instance.DoTransition<HelpMainTransition>(isStack: false);
        }

        public void OnClickItem()
        {
            Close();
            PageRouter.Instance.DoTransition<ItemMainTransition>(isStack: false);        
        }

        public void OnClickLibrary()
        {
            Close();
            PageRouter.Instance.DoTransition<LibraryMainTransition>(isStack: false);             
        }

        public void OnClickInquiry()
        {
            Close();
            PageRouter.Instance.DoTransition<InquiryInfoTransition>(isStack: false);
        }

        public void OnClickProfile()
        {
            UserProfileTransition transition = PopupController.Instance.GetTransition<UserProfileTransition>();
            // Binds the observer given to the constructor, so the profile popup can push to it.
            transition.Bind(_partnerCharaChanged);
            TransitionController.Instance.Transition(transition);
        }

        public void OnClickEpisodeReading()
        {
            Close();
            // Binding must come before DoTransition so the reading transition is configured by the
            // time it runs.
            PageRouter.Instance.GetTransition<EpisodeReadingTransition>().Bind(EpisodeType.Character);
            PageRouter.Instance.DoTransition<EpisodeReadingTransition>(isStack: false);
        }

        public void OnClickConfig()
        {
            // The settings popup is bound to the shared SettingViewModel instance rather than a
            // new one.
            SettingViewModel viewModel = SettingViewModel.Instance;

            SettingTransition transition = PopupController.Instance.GetTransition<SettingTransition>();   
            transition.Bind(viewModel);
            TransitionController.Instance.Transition(transition);
        }

        public void OnClickGameOption()
        {
            GameOptionTransition transition = PopupController.Instance.GetTransition<GameOptionTransition>();
            TransitionController.Instance.Transition(transition);
        }

        public void OnClickDataLinkage()
        {
            DataLinkageTransition transition = PopupController.Instance.GetTransition<DataLinkageTransition>();
            TransitionController.Instance.Transition(transition);
        }
    }
}
