/*
 * Loads and shows one announcement's detail page. Bind sets the announcement ID and an optional
 * title view model. LoadAsync fills in a missing title from the announcement list, fetches the
 * detail, marks the announcement as seen and builds the detail view model. BindLoadedModels then
 * attaches that model to the InformationDetailView. A short loading overlay and the _loading flag
 * cover the whole load.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Announce;
using Program.Scripts.Domains.Announce;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Infomation;
using UI.Scripts.Popup;
using UI.Scripts.SubPage.View;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    public class InformationDetailTransition : CommonSubPageTransition
    {
        private int _announceID;
        private AnnounceDetail _announceDetail;
        private IInformationTitleViewModel _titleViewModel;
        private IInformationDetailViewModel _viewModel;
        public InformationDetailTransition() { }

        public override IEnumerator LoadAsync()
        {
            var loadingGameObject =  LoadingShortTransition.StartLoading(true);
            _loading.Value = true;
            
            // Without a title from Bind, the title comes from the full list by matching
            // AnnounceID. List.Find gives null when no entry matches, and that null is passed into
            // the title view model.
            if (_titleViewModel == null)
            {
                var announceOperation =
                    AnnounceComponent.Instance.GetList().ToYieldInstruction();
                yield return announceOperation;
                var announceList = announceOperation.Result;
                _titleViewModel = new InformationTitleViewModel(announceList.Find(titleInfo => titleInfo.AnnounceID == _announceID));
            }
            
            yield return AnnounceComponent.Instance.GetDetail(_announceID)
                .StartAsCoroutine(
                    detail =>
                    {
                        _announceDetail = detail;
                        // Marking as seen starts only after the detail arrives and is not awaited.
                        // The load goes on while the See request runs under its own overlay.
                        SeeAnnouncement();
                    },
                    ex =>
                    {
                        var e = new ExtendedException("お知らせ情報を取得できませんでした",ex);
                        ErrorPopupController.ShowErrorPopup(e);
                        // The error popup shows a wrapped exception before the original exception
                        // is rethrown.
                        throw ex;
                    });
            
            _viewModel = new InformationDetailViewModel(_announceDetail, _titleViewModel);
            
            _loading.Value = false;
            LoadingShortTransition.EndLoading(loadingGameObject);
        }

        private void SeeAnnouncement()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            AnnounceComponent.Instance.See(_announceID).StartAsCoroutine(_ =>
            {
                LoadingShortTransition.EndLoading(shortLoadingObject);
            }, ex =>
            {
                ErrorPopupController.ShowErrorPopup(ex);
                LoadingShortTransition.EndLoading(shortLoadingObject);
            });
        }
        public override void BindLoadedModels()
        {
            var page = _pageInstance.gameObject.GetComponent<InformationDetailView>();
            page.Bind(_viewModel);
        }

        public void Bind(int announceID, IInformationTitleViewModel titleViewModel)
        {
            _announceID = announceID;
            _titleViewModel = titleViewModel;
        }
    }
}
