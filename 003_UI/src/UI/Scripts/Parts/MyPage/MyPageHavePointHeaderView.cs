/*
 * Shows the main currency, sub currency and gold amounts in a header. Bind makes all three icons
 * visible, then subscribes each text field to its own change stream on the view model. Each text
 * updates independently whenever its stream sends a value. The subscriptions are tied to this
 * component through AddTo, so they end when it is destroyed.
 */
using System;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace UI.Scripts.Parts.MyPage
{
    public class MyPageHavePointHeaderView : MonoBehaviour
    {
        [SerializeField] private Image _mainCurrencyIconImage;
        [SerializeField] private Text _mainCurrencyTextView;
        [SerializeField] private Image _subCurrencyIconImage;
        [SerializeField] private Text _subCurrencyTextView;
        [SerializeField] private Image _goldIconImage;
        [SerializeField] private Text _goldTextView;

        public void Bind(IHavePointHeaderAViewModel havePointHeaderAViewModel)
        {
            // The icons are switched on unconditionally here, before any amount arrives; the texts
            // keep their scene values until their streams send values.
            SetIconImages();
            SetMainCurrencyTextView(havePointHeaderAViewModel);
            SetSubCurrencyTextView(havePointHeaderAViewModel);
            SetGoldTextView(havePointHeaderAViewModel);
        }

        private void SetIconImages()
        {
            _mainCurrencyIconImage.gameObject.SetActive(true);
            _subCurrencyIconImage.gameObject.SetActive(true);
            _goldIconImage.gameObject.SetActive(true);
        }

        private void SetMainCurrencyTextView(IHavePointHeaderAViewModel havePointHeaderAViewModel)
        {
            havePointHeaderAViewModel.ChangeMainCurrencyAsObservable.Subscribe(mainCurrency =>
            {
                // The amount is written with ToString, with no number formatting or separators
                // applied.
                _mainCurrencyTextView.text = mainCurrency.ToString();
            }).AddTo(this);
        }

        private void SetSubCurrencyTextView(IHavePointHeaderAViewModel havePointHeaderAViewModel)
        {
            havePointHeaderAViewModel.ChangeSubCurrencyAsObservable.Subscribe(subCurrency =>
            {
                _subCurrencyTextView.text = subCurrency.ToString();
            }).AddTo(this);
        }

        private void SetGoldTextView(IHavePointHeaderAViewModel havePointHeaderAViewModel)
        {
            havePointHeaderAViewModel.ChangeGoldAsObservable.Subscribe(gold =>
            {
                _goldTextView.text = gold.ToString();
            }).AddTo(this);
        }
    }
}
