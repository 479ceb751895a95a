/*
 * Builds the information main page from one server call. LoadAsync fetches the information
 * parameter under a loading overlay. BindLoadedModels turns each announce banner into a banner
 * view model and a visual view model, and each announcement into a title view model. It binds them
 * together with a banner scroll view model that starts at the ID given to Initialize.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Announce;
using Program.Scripts.Domains.Announce;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Interfaces.Notice;
using UI.Scripts.Parts;
using UI.Scripts.PageViewModels.Gacha;
using UI.Scripts.PageViewModels.Information;
using UI.Scripts.PageViewModels.Notice;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    public class InformationTransition : CommonSubPageTransition
    {
        private InformationParameter _informationParameter;
        private int _infoID;

        public InformationTransition() { }

        public override IEnumerator LoadAsync()
        {
            var loadingGameObject =  LoadingShortTransition.StartLoading(true);
            _loading.Value = true;
            var informationParamOperation = AnnounceComponent.Instance.GetInformationParameter().ToYieldInstruction();
            yield return informationParamOperation;
            _informationParameter = informationParamOperation.Result;
            
            _loading.Value = false;
            LoadingShortTransition.EndLoading(loadingGameObject);
        }

        public override void BindLoadedModels()
        {
            var page = _pageInstance.gameObject.GetComponent<Information>();
            var eventBannarViewModels = new List<IEventBannarViewModel>();
            var visualViewModels = new List<IInformationVisualViewModel>();
            
            // Both banner lists are filled in the same loop, so index i in each list refers to the
            // same banner.
            foreach (var announceBanner in _informationParameter.AnnounceBannerList)
            {
                eventBannarViewModels.Add(new EventBannarViewModel(announceBanner.ResourceID));
                visualViewModels.Add(new InformationVisualViewModel(announceBanner.AnnounceID, announceBanner.ResourceID, announceBanner.Kind));
            }
            
            var informationTitleViewModels =new List<IInformationTitleViewModel>();
            foreach (var announcement in _informationParameter.AnnounceList)
            {
                informationTitleViewModels.Add(new InformationTitleViewModel(announcement)); 
            }
            // The scroll view model gets the ID stored by Initialize, or 0 if none was set since
            // the last bind.
            var bannerScrollVM = new GachaBannerScrollViewModel(eventBannarViewModels, _infoID);
            var informationPageViewModel = new InformationMainPageViewModel(visualViewModels, bannerScrollVM, informationTitleViewModels);
            page.Bind(informationPageViewModel);
            
            // The ID is reset after use, so a later open without Initialize passes 0 instead of
            // the old ID.
            _infoID = 0;
        }

        /// <summary>
        /// Must be called before the page is bound; the ID only affects the next BindLoadedModels.
        /// </summary>
        public void Initialize(int infoID)
        {
            _infoID = infoID;
        }
       
    }
}
