/*
 * Banner slide: the banner IDs to load, and a click handler that takes a list position and the
 * MyPageView.
 */
using System.Collections.Generic;
using UI.Scripts.PageViewModels.Mypage;
using UniRx;

namespace UI.Scripts.Interfaces.MyPage
{
    public interface IBannerSlideMyPageViewModel
    {
        List<string> LoadBannerIDList { get; }

        void OnClickBanner(int listNumber, MyPageView mypageView);
    }
}
