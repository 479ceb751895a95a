/*
 * Lists one of two kinds of guild card under a parent node: guilds with a pending request, or
 * guilds that sent a scout. ListType picks which kind. Each source list is copied to an array and
 * walked in reverse, so the last view model becomes the first card. Bind only appends, so
 * UpdateList destroys the existing cards and then rebinds. Any ListType other than these two
 * creates no cards.
 */
using System;
using System.Linq;
using UI.Scripts.Interfaces.Guild;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Parts.Guild
{
    public class SlideListGuildView : MonoBehaviour
    {
        [SerializeField, Header("スカウトギルド")]
        GuildScoutCardView _scoutCardView = null;

        [SerializeField, Header("申請中ギルド")]
        GuildApplyingCardView _applyingCardView = null;

        [SerializeField, Header("表示する場所")]
        GameObject _partsNode = null;

        public void Bind(ISlideListGuildViewModel viewModelList)
        {
            switch (viewModelList.ListType)
            {
                case UIEnum.SlideListGuildCardType.ApplyingList:
                    // ToArray followed by Enumerable.Reverse turns entries A, B, C into cards C,
                    // B, A. The explicit type argument gives the Vexe Foreach extension the
                    // element type for the method group.
                    viewModelList.RequestingCardList.ToArray()
                                 .Reverse()
                                 .Foreach<IGuildApplyingCardViewModel>(InitializeApplyingView);
                    break;
                case UIEnum.SlideListGuildCardType.GuildScoutList:
                    viewModelList.ScoutCardList.ToArray()
                                 .Reverse()
                                 .Foreach<IGuildScoutCardViewModel>(InitializeScoutView);
                    break;
            }
        }

        /// <summary>
        /// Each call creates a fresh card instance under the parent node, keeping the prefab's
        /// local transform because of false.
        /// </summary>
        void InitializeApplyingView(IGuildApplyingCardViewModel viewModel)
        {
            var card = Instantiate(_applyingCardView, _partsNode.transform, false);
            card.Bind(viewModel);
        }
        
        void InitializeScoutView(IGuildScoutCardViewModel viewModel)
        {
            var card = Instantiate(_scoutCardView, _partsNode.transform, false);
            card.Bind(viewModel);
        }

        public void UpdateList(ISlideListGuildViewModel listViewModel)
        {
            DeleteThumbnail();
            Bind(listViewModel);
        }

        void DeleteThumbnail()
        {
            _partsNode.transform.DestroyChildren();
        }
    }
}
