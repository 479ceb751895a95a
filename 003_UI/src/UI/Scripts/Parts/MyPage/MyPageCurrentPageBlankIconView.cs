/*
 * Shows or hides one icon from a boolean held in a ReactiveProperty; Bind sets the starting state,
 * and Select and NotSelect switch it later.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.MyPage
{
    public class MyPageCurrentPageBlankIconView : MonoBehaviour
    {
        [SerializeField, Header("アイコン")] private Image _icon;

        private ReactiveProperty<bool> _isShow = new ReactiveProperty<bool>();

        private IObservable<bool> IsShow => _isShow;

        public void Bind(bool isShow)
        {
            _isShow.Value = isShow;

            // The ReactiveProperty sends its current value when subscribed, so the icon takes on
            // the Bind value at once.
            IsShow.Subscribe(a => { _icon.gameObject.SetActive(a); });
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
