/*
 * Loads the character library list without material entries, preloads the thumbnails and unit type
 * icons it needs, and binds it to the library view with a default sort filter.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using Program.Scripts.Domains.Library.Character;
using Program.Scripts.Components.Library.Character;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageViewModels.Library;
using UI.Scripts.SubPage.Library;
using UI.Scripts.Common;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class CharacterLibraryTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Holds a deferred Where query, so the material filter runs again each time the sequence
        /// is enumerated.
        /// </summary>
        private IEnumerable<CharacterLibraryContent> _contentList;
        
        public CharacterLibraryTransition()
        {}
        
        public override IEnumerator LoadAsync()
        {
            BeginLoading();

            yield return CharacterLibraryComponent
                .GetInstance()
                .GetList()
                .StartAsCoroutine((contentList) =>
                {
                    //素材はキャラ図鑑には不要なので、ここでリストから抜いておく。
                    _contentList = contentList.Where(content => !content.IsMaterial());
                }, 
                (ex) => 
                {
                    Debug.LogError("Failed to Get:" + ex.Message);
                    throw ex;
                });
            
            // Distinct keeps one load per group resource, even when several entries share a group.
            var characterThumbnailResourceIDs = _contentList
                .Select(character => character.Group.ResourceID.Value)
                .Distinct();

            // Thumbnails and icons load in parallel, and the coroutine resumes only when both have
            // finished, under a loading layer.
            yield return UI.Scripts.Common.AsyncWork.WaitingWorksWithLoadingLayer(
                Observable.WhenAll(
                    CommonCharacterThumbnailLoader.Load(characterThumbnailResourceIDs), 
                    CommonIconLoader.LoadUnitTypeIconImages())
                .ToYieldInstruction());

            EndLoading();
        }
       
        public override void BindLoadedModels()
        {
            // The BehaviorSubject starts with the default filter, so the view model receives a
            // current value as soon as it subscribes.
            var listener = new BehaviorSubject<CharacterSortFilter>(CharacterSortFilter.Default());
            var model = new CharacterLibraryViewModel(_contentList, listener);
            var view = _pageInstance.gameObject.GetComponent<CharacterLibraryView>();
            view.Bind(model);
        }
    }
}
