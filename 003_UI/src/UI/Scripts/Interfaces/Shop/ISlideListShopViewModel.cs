/*
 * A list of shop entries shown as one slide list.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Shop
{
    public interface ISlideListShopViewModel
    {
        public List<IShopListViewModel> ShopList { get; }
    }
}
