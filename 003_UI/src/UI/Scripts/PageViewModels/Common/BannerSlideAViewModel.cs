/*
 * Keeps a list of banners and exposes their resource IDs in the same order for loading. On a
 * click, it runs the page transition stored on the banner at that position.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Common
{
    public class BannerSlideAViewModel : IBannerSlideAViewModel
    {
        public BannerSlideAViewModel(List<Banner> banners)
        {
            var loadBannerIDList = new List<String>();
            _banners = banners;
            banners.Foreach(x => { loadBannerIDList.Add(x.ResourceID); });
            LoadBannerIDList = loadBannerIDList;
        }

        public List<String> LoadBannerIDList { get; }

        private List<Banner> _banners { get; }
        

        /// <summary>
        /// listNumber is an index into the constructor's banner list and matches the position in
        /// LoadBannerIDList; an index outside the list throws from the list indexer.
        /// </summary>
        public void OnClickBanner(int listNumber)
        {   
            var transition = _banners[listNumber].Transition;
            TransitionController.Instance.Transition(transition);
        }
    }
}
