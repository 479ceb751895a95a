/*
 * Wraps a received gacha result for the designated-animation screen and pairs it with a visual
 * view model. The constructor copies the result list and goods type into GachaResult and
 * GachaGoodsType. The whole result object stays available through GetReceivedGachaResult.
 */
using Program.Scripts.Domains.Gacha;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.UIEnum;
using UniRx;
using System.Collections.Generic;

namespace UI.Scripts.PageViewModels.Gacha
{
    public class GachaAnimationDesignatedViewModel : IGachaAnimationDesignatedViewModel
    {
        private readonly IGachaVisualViewModel _gachaVisualViewModel;
        private readonly ReceivedGachaResult _receivedGachaResultList;
        private readonly Subject<Unit> _onTapToNext = new Subject<Unit>();

        public GachaAnimationDesignatedViewModel(ReceivedGachaResult receivedGachaResultList, IGachaVisualViewModel gachaVisualViewModel)
        {
            _receivedGachaResultList = receivedGachaResultList;
            GachaResult = receivedGachaResultList.GachaResults;
            GachaGoodsType = receivedGachaResultList.GoodsType;
            _gachaVisualViewModel = gachaVisualViewModel;
        }

        public IGachaVisualViewModel GachaVisualViewModel => _gachaVisualViewModel;
        /// <summary>
        /// AsObservable hides the subject, so subscribers can only listen and cannot push values
        /// into it.
        /// </summary>
        public IObservable<Unit> OnTapToNext => _onTapToNext.AsObservable();
        public List<GachaResult> GachaResult { get; private set; }
        public GoodsType GachaGoodsType { get; private set; }

        public ReceivedGachaResult GetReceivedGachaResult()
        {
            return _receivedGachaResultList;
        }
    }
}
