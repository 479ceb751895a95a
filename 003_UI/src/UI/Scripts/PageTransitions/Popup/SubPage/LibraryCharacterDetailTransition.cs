/*
 * Shows a character's library detail with its voice patterns. Initialize takes either ready
 * content or a group ID. LoadAsync then works in parallel behind a loading layer: it fetches the
 * content if needed, refreshes and reads the voice pattern list, and reports the character as
 * viewed when the current page is the library main page. BindLoadedModels builds the detail view
 * model from the content and the voice patterns.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Character.VoicePattern;
using Program.Scripts.Components.Library.Character;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.VoicePattern;
using Program.Scripts.Domains.Library.Character;
using UI.Scripts.PageViewModels.Library;
using UI.Scripts.SubPage.Library;
using UI.Scripts.Route;
using UI.Scripts.Common;
using UniRx;
using UI.Scripts.PageTransitions.LibraryMain;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    using Unit = UniRx.Unit;
    public class LibraryCharacterDetailTransition : CommonSubPageTransition
    {
        private CharacterLibraryContent _content;
        private IList<VoicePattern> _voicePatternList;
        private GroupID _groupID;
        private bool _isAlreadyAcquiredSameGroup;

        public LibraryCharacterDetailTransition() { }
        
        public override IEnumerator LoadAsync()
        {
            BeginLoading();
            var loadContent = LoadContentList();
            var loadVoicePatternList= LoadVoicePatternList();
            var notifyCharacterViewed = NotifyCharacterViewed(_groupID);
            // NotifyCharacterViewed ends with FirstOrDefault. When its filters drop the ID, it
            // still completes with a default Unit instead of holding up WhenAll.
            var yieldRequest = Observable
                .WhenAll(loadContent, loadVoicePatternList, notifyCharacterViewed)
                .ToYieldInstruction()
                ;

            yield return AsyncWork.WaitingWorksWithLoadingLayer(yieldRequest);
            EndLoading();
        }

        private IObservable<Unit> NotifyCharacterViewed(GroupID groupID)
        {
            // GetGroupID runs at call time, so the ID comes from the fields set by Initialize, not
            // from content fetched later in this load. IsLibraryPage is checked when the stream is
            // subscribed.
            return Observable.Return(GetGroupID())
                .Where(id => id != null)
                .Where(_ => IsLibraryPage())
                .SelectMany(CharacterLibraryComponent.GetInstance().NotifyCharacterViewed)
                .FirstOrDefault();
        }

        private bool IsLibraryPage()
        {
            return PageRouter.Instance.CurrentPageTransition is LibraryMainTransition;
        }

        private IObservable<Unit> LoadContentList()
        {
            // Content given through Initialize(content) is used as it is. Every other case fetches
            // by _groupID and replaces _content.
            if (_groupID == null && _content != null)
            {
                return Observable.ReturnUnit();
            }

            return CharacterLibraryComponent.GetInstance().Get(_groupID)
                .Do(content => _content = content)
                .AsUnitObservable();
        }

        private IObservable<Unit> LoadVoicePatternList()
        {
            var voicePatternComponent = VoicePatternComponent.GetInstance();
            // The list is read only after RefreshList emits, and First takes one value so the
            // stream completes.
            return voicePatternComponent.RefreshList()
                .SelectMany(_ => 
                    voicePatternComponent.GetList()
                        .First()
                        .Do(voicePatternList => _voicePatternList = voicePatternList)
                        .AsUnitObservable()
                    );
        }

        public override void BindLoadedModels()
        {
            var viewModel = new LibraryCharacterDetailViewModel(
                _content,
                _voicePatternList);

            var pageView = _pageInstance.gameObject.GetComponent<LibraryCharacterDetailView>();
            pageView.Bind(viewModel);
        }

        public void Initialize(CharacterLibraryContent content)
        {
            // Clearing _groupID makes LoadContentList skip the fetch and keep this content.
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
        
        /// <summary>
        /// Prefers the explicit group ID and falls back to the content's group. It returns null
        /// when neither is set, and NotifyCharacterViewed then skips the report.
        /// </summary>
        private GroupID GetGroupID()
        {
            if (_groupID != null)
            {
                return _groupID;
            }
            if (_content != null)
            {
                return _content.Group.GroupID;
            }

            return null;
        }
    }
}
