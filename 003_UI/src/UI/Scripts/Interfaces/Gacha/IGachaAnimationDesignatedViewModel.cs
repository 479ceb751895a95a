/*
 * Contract for the gacha draw animation: the visual view model, the result list, the goods type
 * and a Unit stream for tap-to-next. GetReceivedGachaResult returns the domain's
 * ReceivedGachaResult rather than the UI result list.
 */
using System.Collections.Generic;
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IGachaAnimationDesignatedViewModel
    {
        IGachaVisualViewModel GachaVisualViewModel { get; }
        IObservable<Unit> OnTapToNext { get; }
        List<GachaResult> GachaResult { get; }
        GoodsType GachaGoodsType { get; }

        Program.Scripts.Domains.Gacha.ReceivedGachaResult GetReceivedGachaResult();
    }
}
