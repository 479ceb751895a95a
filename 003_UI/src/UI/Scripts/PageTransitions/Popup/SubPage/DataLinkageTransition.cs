/*
 * Fetches the data link record from the data link component with the loading flag raised, then
 * binds it to the data linkage view through a new view model.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Domains.DataLink;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.SubPage;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class DataLinkageTransition : CommonSubPageTransition
    {
        Program.Scripts.Domains.DataLink.DataLink _dataLink;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            yield return Program.Scripts.Components.DataLink.DataLinkComponent.GetInstance().GetDataLink().StartAsCoroutine(data =>
            {
                _dataLink = data;
            }, ex =>
            {
                // Errors are only logged. The coroutine goes on and clears the loading flag, and
                // binding then passes on whatever _dataLink holds.
                Debug.LogError($"データ連携のデータ取得エラー{ex}");
            });
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<DataLinkageView>();
            var viewModel = new DataLinkageViewModel(_dataLink);
            view.Bind(viewModel);
        }
    }
}
