/*
 * Lists the guild's member cards under a parent node, one card per entry in MyGuildMemberCardList,
 * in list order. Bind only appends. UpdateList destroys the existing cards first so that the old
 * and new lists don't stack.
 */
using UI.Scripts.Interfaces.Guild;
using UnityEngine;
using UtageExtensions;

namespace UI.Scripts.Parts.Guild
{
    public class SlideListGuildMemberListView : MonoBehaviour
    {
        [SerializeField, Header("マイギルドメンバーカード")]
        MyGuildMemberCardView _myGuildMemberCard = null;

        [SerializeField, Header("表示する場所")]
        GameObject _partsNode = null;

        public void Bind(ISlideListGuildMemberViewModel viewModelList)
        {
            viewModelList.MyGuildMemberCardList.ForEach(InitializeThumbnailView);
        }

        void InitializeThumbnailView(IMyGuildMemberCardViewModel myGuildMemberCard)
        {
            var card = Instantiate(_myGuildMemberCard, _partsNode.transform, false);
            card.Bind(myGuildMemberCard);
        }

        /// <summary>
        /// The clear must come before Bind; Bind alone never removes cards.
        /// </summary>
        public void UpdateList(ISlideListGuildMemberViewModel listViewModel)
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
