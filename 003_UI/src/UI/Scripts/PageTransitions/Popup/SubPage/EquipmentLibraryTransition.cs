/*
 * Loads the equipment library entries and drops material equipment. It then loads thumbnails for
 * the remaining entries' resource IDs, the grade icons and the equipment type icons in parallel
 * behind a loading layer. Binding gives the filtered entries and a sort-filter subject starting at
 * the default setting to a new library view model.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Library.Equipment;
using Program.Scripts.Domains.Library.Equipment;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageViewModels.Library;
using UI.Scripts.SubPage.Library;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class EquipmentLibraryTransition : CommonSubPageTransition
    {
        private IEnumerable<EquipmentLibraryContent> _contentList;
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            
            yield return EquipmentLibraryComponent.GetInstance().GetList()
                .StartAsCoroutine(contentList =>
                {
                    // Where is lazy, so the material filter runs each time _contentList is
                    // enumerated, both for the resource IDs below and in the view model.
                    _contentList = contentList.Where(content => !content.EquipmentGroup.IsMaterial);
                }, ex =>
                {
                    Debug.LogError("Failed to Get:" + ex.Message);
                    // The flag is cleared here because the rethrow skips the clearing at the end
                    // of the coroutine.
                    _loading.Value = false;
                    throw ex;
                });
            
            // Distinct requests each thumbnail once; three entries sharing one resource ID yield a
            // single load.
            var equipmentThumbnailResourceIDs = _contentList.Select(equipment => equipment.EquipmentGroup.ResourceID).Distinct();
            
            // 装備とアイコンの画像をロード
            yield return  AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(
                CommonEquipmentThumbnailLoader.Load(equipmentThumbnailResourceIDs),
                CommonGradeImageLoader.LoadGradeIcons(),
                CommonIconLoader.LoadEquipmentTypeIconImages()
            ).ToYieldInstruction());
            
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            // A new subject is created on each binding, so the page always opens with the default
            // sort and filter.
            var sortFilter = new BehaviorSubject<EquipmentSortFilter>(EquipmentSortFilter.Default());
            var viewModel = new EquipmentLibraryViewModel(_contentList, sortFilter);
            var view = _pageInstance.gameObject.GetComponent<EquipmentLibraryView>();
            view.Bind(viewModel);
        }
    }
}
