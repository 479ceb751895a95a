/*
 * Shows or hides the dot icon for one page through a reactive flag. Bind seeds the flag, and
 * Select and NotSelect flip it.
 */
using UI.Scripts.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// 現在居るページを表示するドットアイコン
    /// </summary>
    public class CurrentPageBlankIconView : MonoBehaviour
    {
        [SerializeField, Header("アイコン")]
        private Image _icon;

        private ReactiveProperty<bool> _isShow = new ReactiveProperty<bool>();
        
        private IObservable<bool> IsShow => _isShow;

        /// <summary>
        /// アイコンの表示状態を設定し、以降の変更をアイコンに反映する
        /// </summary>
        /// <param name="isShow">アイコンを表示するか</param>
        public void Bind(bool isShow)
        {
            _isShow.Value = isShow;

            // The subscription runs at once with the seeded value, so the icon matches isShow
            // straight away; later Select or NotSelect calls toggle it.
            IsShow.Subscribe(a => _icon.gameObject.SetActive(a));
        }

        public void Select()
        {
            _isShow.Value = true;
        }

        public void NotSelect()
        {
            _isShow.Value = false;
        }

    }
}
