/*
 * Loads the announcement list and binds it as a list of titles to the past-information sub-page.
 * Call Bind(parentView) before BindLoadedModels, so the stored parent view is available when the
 * list view is bound. LoadAsync never throws on a failed request and leaves an empty list instead.
 * Each announcement then becomes one title view model, kept in the order it was received.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Announce;
using Program.Scripts.Domains.Announce;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.SubPage.View;
using UniRx;
using UnityEngine;

namespace UI.Scripts.SubPage
{
    /// <summary>
    /// 過去のお知らせサブページのトランジション
    /// </summary>
    public class PastInformationSubPageTransition : CommonSubPageTransition
    {
        /// <summary>
        /// お知らせのリスト
        /// </summary>
        private List<Announce> _announceList;

        /// <summary>
        /// Set by Bind and passed through to the list view; it stays null if Bind was never called.
        /// </summary>
        private Parts.Information _parentView;

        public PastInformationSubPageTransition()
        {
        }

        // 最初にAsync
        public override IEnumerator LoadAsync()
        {
            var loadingGameObject = LoadingShortTransition.StartLoading();
            _loading.Value = true;

            // ToYieldInstruction(false) keeps errors from being thrown, so a failed request leaves
            // Result at its default and an empty list is used instead.
            var announceOperation = AnnounceComponent.Instance.GetList()
                .ToYieldInstruction(false);
            yield return announceOperation;
            _announceList = announceOperation.Result ?? new List<Announce>();

            // The flag and indicator are reset here, whether the request succeeded or failed.
            _loading.Value = false;
            LoadingShortTransition.EndLoading(loadingGameObject);
        }

        /// <summary>
        /// 最後にお知らせView(サブページ)に対して設定するモデルを作り、Bindする
        /// </summary>
        public override void BindLoadedModels()
        {
            var pastInformationListView = _pageInstance.gameObject.GetComponent<PastInformationListView>();
            var list = new List<IInformationTitleViewModel>();
            // LoadAsync always assigns a list, so this loop runs zero times when there are no
            // announcements.
            foreach(var model in _announceList)
            {
                list.Add(new InformationTitleViewModel(model));
            }
            // The page view model receives the titles in the same order the announcements were
            // returned.
            var targetViewModel = new PastInformationMainPageViewModel(list);

            pastInformationListView.Bind(targetViewModel, _parentView);
        }

        /// <summary>
        /// お知らせ本体をへ値を渡すためのメソッド
        /// </summary>
        /// <param name="parentView"></param>
        public void Bind(Parts.Information parentView)
        {
            // Only stores the reference; it is used later, when BindLoadedModels binds the list
            // view.
            _parentView = parentView;
        }
    }
}
