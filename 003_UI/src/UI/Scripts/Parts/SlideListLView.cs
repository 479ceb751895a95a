/*
 * Rebuilds a list of character thumbnails from an ISlideListLViewModel. UpdateSlideList destroys
 * the existing thumbnails, then instantiates one CommonUnitThumbnail per entry and binds it with
 * fixed flags.
 */
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class SlideListLView : MonoBehaviour
    {
        [SerializeField] [Header("共通サムネイル：キャラクターのリストを表示するためのNode")]
        GameObject _characterThumbnailListViewNode;

        [SerializeField] [Header("共通サムネイル：キャラクターのゲームオブジェクト")]
        CommonUnitThumbnail _characterThumbnail;

        public void UpdateSlideList(ISlideListLViewModel slideListLViewModel)
        {
            ClearView();
            ShowCharacterThumbnailList(slideListLViewModel);
        }

        void ShowCharacterThumbnailList(ISlideListLViewModel slideListLViewModel)
        {
            foreach (var commonCharacterThumbnailViewModel in slideListLViewModel.CharacterThumbnailList)
            {
                var characterThumbnail =
                    Instantiate(_characterThumbnail, _characterThumbnailListViewNode.transform);
                // The same three flags (false, true, false) are passed for every thumbnail, and
                // nothing in the view model changes them.
                characterThumbnail.Bind(commonCharacterThumbnailViewModel, false, true, false);
            }
        }

        void ClearView()
        {
            _characterThumbnailListViewNode.transform.DestroyChildren();
        }
    }
}
