/*
 * Banner IDs for the view to load, and a click handler given the clicked banner's index in that
 * list.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Shop
{
    public interface IBannerSlideAViewModel
    {
        //Viewで読み込むバナーのID
        public List<string> LoadBannerIDList { get; }
        //バナーを押したときの関数
        public void OnClickBanner(int listNumber);
    }
}
