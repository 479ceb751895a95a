/*
 * Main currency holdings: a total, the paid total with a slide list breaking the paid currency
 * down, the free amount, and a thumbnail. ISlideListG comes in through the using static of
 * SlideListGViewModel, so it is a type nested there.
 */
using UI.Scripts.Interfaces.Common;
using static UI.Scripts.Parts.SlideListGViewModel;

namespace UI.Scripts.Interfaces.Other.Item.MainCurrency
{
    //ユーザーが所持しているメインコインの情報
    public interface IUserHaveCurrency
    {
        int TotalCurrencyAmount { get; }

        ISlideListG PaidMainCurrencyAmountList { get;  }

        int PaidMainCurrencyTotalAmount { get; }

        int FreeMainCurrencyAmount { get;  }

        ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
    }
}
