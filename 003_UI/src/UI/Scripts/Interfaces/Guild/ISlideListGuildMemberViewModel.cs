/*
 * Cards for the own guild's members; Sort takes a type and an order and returns a slide list of
 * the same interface.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;

namespace UI.Scripts.Interfaces.Guild
{
    public interface ISlideListGuildMemberViewModel
    {
        List<IMyGuildMemberCardViewModel> MyGuildMemberCardList { get; }
        ISlideListGuildMemberViewModel Sort(SortGuildType sortGuildType, SortOrder sortOrder);
    }
}
