/*
 * Displays the result of receiving presents: it adds character, equipment and item result view
 * models as nodes of one slide list and writes the failure count into the message text. Bind fills
 * the popup once. The OK and close buttons are exposed only as observables, and the caller
 * subscribes to them and owns those subscriptions. Open and Close finish immediately, with no
 * animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.PageViewModels.Present;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Present
{
    public class ReceiptListView: UI.Scripts.Parts.Popup
    {
        [SerializeField]
        private NodeFactory _nodeFactory;
        
        [SerializeField]
        private Text _receivedText;

        [SerializeField]
        private Button _okButton;
        
        [SerializeField]
        private Button _closeButton;


        /// <summary>
        /// Nodes are added in a fixed order: characters first, then equipment, then items. The
        /// button observables are not subscribed here.
        /// </summary>
        public void Bind(ReceiptListViewModel receiptListViewModel, int failedCount)
        {
            var slideListResultItemView = _nodeFactory.Instance.GetComponent<Parts.SlideListResultItemView>();
            
            CreateCharacter(slideListResultItemView, receiptListViewModel.ReceivedCharactersViewModel);
            
            CreateEquip(slideListResultItemView, receiptListViewModel.ReceivedEquipmentsViewModel);
            
            CreateItem(slideListResultItemView, receiptListViewModel.ReceivedItemsViewModel);

            //「一部のアイテムは受け取ることができませんでしたので」を調整して表示
            _receivedText.text = _receivedText.text.Replace("{000}", failedCount.ToString());
        }
        
        private void CreateItem(Parts.SlideListResultItemView slideListResultItemView, List<Interfaces.Common.IResultItemViewModel> list)
        {
            // A null list adds nothing and is skipped; an empty list also adds nothing. The same
            // rule holds in CreateCharacter and CreateEquip.
            if (list == null)
            {
                return; 
            }
            foreach (var viewModel in list)
            {
                slideListResultItemView.AddNode(viewModel);
            }
        }
        private void CreateCharacter(Parts.SlideListResultItemView slideListResultItemView, List<Interfaces.Common.IResultCharacterViewModel> list)
        {
            if (list == null)
            {
                return; 
            }
            foreach (var viewModel in list)
            {
                slideListResultItemView.AddNode(viewModel);
            }
        }
        private void CreateEquip(Parts.SlideListResultItemView slideListResultItemView, List<Interfaces.Common.IResultEquipmentViewModel> list)
        {
            if (list == null)
            {
                return; 
            }
            foreach (var viewModel in list)
            {
                slideListResultItemView.AddNode(viewModel);
            }
        }

        /// <summary>
        /// ポップアップ表示時処理
        /// </summary>
        public override IEnumerator Open()
        {
           // yield break ends the coroutine at once, so callers waiting on Open continue in the
           // same step.
           yield break;
        }

        /// <summary>
        /// ポップアップ非表示時処理
        /// </summary>
        public override IEnumerator Close()
        {
            yield break;
        }
        /// <summary>
        /// Each call returns the button's click stream; the subscription's lifetime belongs to the
        /// caller, not to this view.
        /// </summary>
        public IObservable<Unit> OnClickOKButton()
        {
            return _okButton.OnClickAsObservable();
        }
        public IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }
    }
}
