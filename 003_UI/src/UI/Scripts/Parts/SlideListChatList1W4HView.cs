/*
 * Builds a row of chat entries under one parent node from a view model and republishes their
 * clicks through two outward streams. Bind and UpdateList both choose a branch from
 * IsChatPartsTypeSelect: select-type entries forward int clicks to one stream, and list-type
 * entries forward view models to the other. Only one merged click subscription is held at a time,
 * and UpdateList clears the node before rebuilding.
 */
using System;
using System.Linq;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// いつ何のチャットリストを出りょくするか判別
    /// リストからチャットを選択
    /// </summary> 
    public class SlideListChatList1W4HView : MonoBehaviour
    {
        /// <summary>
        /// Prefab cloned once per list-type entry.
        /// </summary>
        [SerializeField] private ChatListPartsView _chatListPartsView;
        [SerializeField] private ChatSelectInformationView _chatSelectInfomationView;
        /// <summary>
        /// Shared parent for both entry kinds, so clearing it removes whichever kind was last
        /// built.
        /// </summary>
        [SerializeField] private GameObject _chatListPartsNode;

        private readonly Subject<IChatListPartsViewModel> _onClickSubject = new Subject<IChatListPartsViewModel>();
        /// <summary>
        /// Carries the int value emitted by a clicked select-type entry, passed through unchanged.
        /// </summary>
        private readonly Subject<int> _onSelectClickSubject = new Subject<int>();

        /// <summary>
        /// The single live merged-click subscription; it is replaced on every rebuild so clicks
        /// from discarded entries stop being forwarded.
        /// </summary>
        private IDisposable _slideListDisposable;

        /// <summary>
        /// Chatのリストをバインド
        /// </summary>
        public void Bind(ISlideListChatList1W4HViewModel viewModel)
        {
            // The select branch, unlike the list branch, does not subscribe to
            // UpdateChatListPartsObservale, so it only rebuilds through an outside call to
            // UpdateList.
            if (viewModel.IsChatPartsTypeSelect)
            {
                viewModel.ChatSelectInformationViewModelList.ForEach(InitializeChatSelectInfomationView);
                var merge = Observable.Merge(viewModel.ChatSelectInformationViewModelList.Select(x => x.OnClickAsObservale));
                // The old subscription is disposed before the new one is assigned, so a click is
                // never forwarded twice when Bind or UpdateList runs again.
                if (_slideListDisposable != null)
                {
                    _slideListDisposable.Dispose();
                }

                // AddTo(this) also ends the subscription when this GameObject is destroyed.
                _slideListDisposable = merge.Subscribe(_onSelectClickSubject.OnNext).AddTo(this);
            }
            else
            {
                var merge = Observable.Merge(viewModel.ChatListPartsViewModelList.Select(x => x.OnClickAsObservable()));
                if (_slideListDisposable != null)
                {
                    _slideListDisposable.Dispose();
                }

                _slideListDisposable = merge.Subscribe(_onClickSubject.OnNext).AddTo(this);

                // The entries in the view model's list are instantiated in order, so child order
                // under the node follows the list.
                viewModel.ChatListPartsViewModelList.ForEach(InitializeChatListView);

                //リストの更新命令受け渡し
                viewModel.UpdateChatListPartsObservale.Subscribe(_ => { UpdateList(viewModel); }).AddTo(this);
            }
        }

        /// <summary>
        /// chatの初期化
        /// </summary>
        private void InitializeChatListView(IChatListPartsViewModel viewModel)
        {
            // Passing false keeps the prefab's local position and scale under the parent instead
            // of its world placement.
            var go = Instantiate(_chatListPartsView, _chatListPartsNode.transform, false);

            go.Bind(viewModel);
        }

        /// <summary>
        /// chatSelectの初期化
        /// </summary>
        private void InitializeChatSelectInfomationView(IChatSelectInformationViewModel viewModel)
        {
            var go = Instantiate(_chatSelectInfomationView, _chatListPartsNode.transform, false);
            go.Bind(viewModel);
        }

        /// <summary>
        /// リストを更新
        /// </summary>
        public void UpdateList(ISlideListChatList1W4HViewModel viewModel)
        {
            // Runs first so the new entries do not sit beside the previous ones.
            DeleteThumbnail();

            if (viewModel.IsChatPartsTypeSelect)
            {
                viewModel.ChatSelectInformationViewModelList.ForEach(InitializeChatSelectInfomationView);
                var merge = Observable.Merge(viewModel.ChatSelectInformationViewModelList.Select(x => x.OnClickAsObservale));
                if (_slideListDisposable != null)
                {
                    _slideListDisposable.Dispose();
                }

                _slideListDisposable = merge.Subscribe(_onSelectClickSubject.OnNext).AddTo(this);
            }
            else
            {
                viewModel.ChatListPartsViewModelList.ForEach(InitializeChatListView);
                var merge = Observable.Merge(viewModel.ChatListPartsViewModelList.Select(x => x.OnClickAsObservable()));

                if (_slideListDisposable != null)
                {
                    _slideListDisposable.Dispose();
                }

                _slideListDisposable = merge.Subscribe(_onClickSubject.OnNext).AddTo(this);
            }
        }

        /// <summary>
        /// サムネイル削除
        /// </summary>
        private void DeleteThumbnail()
        {
            _chatListPartsNode.transform.DestroyChildren();
        }

        /// <summary>
        /// ChatListの選択イベント
        /// </summary>
        public IObservable<IChatListPartsViewModel> OnClickChatListAsObservable()
        {
            // Exposed as IObservable, so callers can subscribe but cannot push values.
            return this._onClickSubject;
        }

        /// <summary>
        /// ChatSelectの選択イベント
        /// </summary>
        public IObservable<int> OnClickSelectListAsObservable()
        {
            // Emits only while a select-type list is bound.
            return this._onSelectClickSubject;
        }
    }
}
