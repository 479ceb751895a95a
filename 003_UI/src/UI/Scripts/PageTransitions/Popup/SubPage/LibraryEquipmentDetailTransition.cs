/*
 * Shows an equipment library detail page. Initialize takes either ready content or a group ID.
 * Unless content was given, LoadAsync fetches the content by group ID under a short loading
 * overlay. BindLoadedModels builds the detail view model from _content.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Library;
using UI.Scripts.SubPage.Library;
using Program.Scripts.Components.Library.Equipment;
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Domains.Library.Equipment;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class LibraryEquipmentDetailTransition : CommonSubPageTransition
    {
        private EquipmentLibraryContent _content;
        private GroupID _groupID;

        public LibraryEquipmentDetailTransition() { }
        
        public override IEnumerator LoadAsync()
        {
            // Initialize(content) clears _groupID, so this case skips the fetch and opens no
            // overlay.
            if (_groupID == null && _content != null)
            {
                yield break;
            }

            var loading = LoadingShortTransition.StartLoading(true);
            yield return EquipmentLibraryComponent.GetInstance().Get(_groupID)
                .StartAsCoroutine(content =>
                    _content = content,
                    ex =>
                    {
                        Debug.LogError("Failed to Get:" + ex.Message);
                        LoadingShortTransition.EndLoading(loading);
                        // The error is logged, the loading overlay is closed, and the error is then rethrown from the error callback.
                        throw ex;
                    });
            // The overlay is closed one frame after the fetch has finished.
            yield return null;
            LoadingShortTransition.EndLoading(loading);
        }

        public override void BindLoadedModels()
        {
            var viewModel = new LibraryEquipmentDetailViewModel(_content);
            var pageView = _pageInstance.gameObject.GetComponent<LibraryEquipmentDetailView>();
            pageView.Bind(viewModel);
        }

        public void Initialize(EquipmentLibraryContent content)
        {
            _groupID = null;
            _content = content;
        }

        /// <summary>
        /// Leaves _content as it was. Because _groupID is now set, the next load fetches new
        /// content and replaces it.
        /// </summary>
        public void Initialize(GroupID groupID)
        {
            _groupID = groupID;
        }
    }
}
