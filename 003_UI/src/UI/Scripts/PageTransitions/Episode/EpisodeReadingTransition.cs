/*
 * Opens the episode reading page. Bind creates _aggregate with a tutorial story already in the
 * main story list and an initial tab, or the Character tab with a chosen group. LoadAsync then
 * fetches main, character and event stories in parallel, along with a main currency refresh, and
 * its Do callbacks write the results into that aggregate, so Bind must come first. A second stage
 * loads thumbnails and episode images for the characters in the fetched character stories, plus
 * common icons. BindLoadedModels wraps the filled aggregate in the page's view model.
 */
using UI.Scripts.Page;
using Program.Scripts.Components.Episode;
using Program.Scripts.Domains.Episode;
using Program.Scripts.Domains.Episode.Character;
using System.Collections;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageViewModels.Episode;
using UI.Scripts.UIEnum;
using Program.Scripts.Domains.MyData;
using UniRx;
using Program.Scripts.Domains.Character.Master;

namespace UI.Scripts.PageTransitions.Episode
{
    public class EpisodeReadingTransition : PageTransition
    {
        EpisodeReadingAggregate _aggregate;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            var mainStories = EpisodeReadingComponent.Instance.GetMainStories()
                .Do(x => _aggregate.MainStories.AddRange(x))
                .AsUnitObservable();

            var characterStories = EpisodeReadingComponent.Instance.GetCharacterStories()
                .Do(x => _aggregate.CharacterStories = x)
                .AsUnitObservable();

            var eventStories = EpisodeReadingComponent.Instance.GetEventStories()
                .Do(x => _aggregate.EventStories = x)
                .AsUnitObservable();

            var reflesh = ConsumableCurrencyData.Instance.RefleshMainCurrency();

            // WhenAll waits for all four requests, and false keeps a failure from being thrown
            // into the coroutine.
            var yieldRequest = Observable.WhenAll(mainStories, characterStories, eventStories, reflesh)
                .ToYieldInstruction(false);
            yield return yieldRequest.WaitingWorksWithLoadingLayer();

            // These IDs come from the character stories set in the first stage, so this stage has
            // to follow it.
            var characterResourceIDs = _aggregate.CharacterStories.Select(story => story.CharacterModel.ResourceID.Value);
            yield return Observable.WhenAll(
                    CommonCharacterThumbnailLoader.Load(characterResourceIDs),
                    CommonIconLoader.LoadUnitTypeIconImages(),
                    CommonIconLoader.LoadNewIconForCommonThumbnailImage().AsUnitObservable(),
                    CharacterEpisodeImageLoader.Load(characterResourceIDs)
                ).ToYieldInstruction(false)
                .WaitingWorksWithLoadingLayer();

            _loading.Value = false;
        }


        public override void BindLoadedModels()
        {
            var view = PageInstance.gameObject.GetComponent<EpisodeReadingView>();
            var viewModel = new EpisodeReadingViewModel(_aggregate);
            view.Bind(viewModel);
        }

        public void Bind(EpisodeType type)
        {
            _aggregate = new EpisodeReadingAggregate
            {
                MainStories = new(){ new Program.Scripts.Domains.Episode.Main.TutorialStory() },
                InitialEpisodeType = type,
            };
        }

        public void Bind(GroupID groupId)
        {
            _aggregate = new EpisodeReadingAggregate
            {
                MainStories = new(){ new Program.Scripts.Domains.Episode.Main.TutorialStory() },
                InitialEpisodeType = EpisodeType.Character,
                InitialSelectCharaID = groupId
            };
        }
    }
}
