/*
 * Two checks on shared list parts, each built as a bare engine object, wired through SceneKit,
 * bound to a small stub view model and advanced with EngineLoop frames before its shown state is
 * checked. A unit thumbnail bound after its first frame must still show its selected frame, and an
 * episode entry whose released flag turns true while shown must, on a tap, leave popup 301 on top
 * with popup 302 nowhere among the open popups.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Episode.Character;
using Start;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;
using Xunit;

namespace Game.Tests.UI
{
    // Shared parts of the lists, bound or changed while they are shown.
    [Collection("engine loop")]
    public class PartsTests
    {
        [Fact]
        public void AThumbnailBoundAfterItsStartShowsItsSelection()
        {
            // One frame runs before the bind so the thumbnail's start has already happened and the
            // selection comes only from Bind.
            var thumbnail = new GameObject("UnitThumbnail").AddComponent<CommonUnitThumbnail>();
            SceneKit.WireAll(thumbnail, 0);
            EngineLoop.RunFrames(1);
            var selectedFrame = thumbnail.transform.Find("SelectedFrame").gameObject;
            // The frame is switched off first, so the assertion can pass only if Bind turns it on
            // again from the view model's IsSelected.
            selectedFrame.SetActive(false);

            thumbnail.Bind(new SelectedUnit());

            Assert.True(selectedFrame.activeSelf);
            Object.Destroy(thumbnail.gameObject);
        }

        [Fact]
        public void AnEpisodeReleasedWhileShownOpensOnlyTheViewingPopupOnATap()
        {
            var popups = new GameObject("Popups").AddComponent<PopupController>();
            // An existing SoundPlayer instance is reused; only when there is none is one created
            // and wired.
            SceneKit.WireAll(SoundPlayer.Instance ?? new GameObject("SoundPlayer").AddComponent<SoundPlayer>(), 0);
            var view = new GameObject("Episode").AddComponent<CharacterEpisodeInfomationView>();
            SceneKit.WireAll(view, 0);
            SceneKit.Wire(view, "_animator");
            // The flag starts false, so the view is bound as unreleased and the release arrives as
            // a change while it is shown.
            var released = new BoolReactiveProperty(false);
            view.Bind(new Episode(released));

            released.Value = true;
            var trigger = view.GetComponentInChildren<global::UI.Scripts.Common.InputActionEventTrigger>();
            // A pointer down followed by a pointer up makes the tap; the 30 frames give the popup
            // time to open.
            trigger.OnPointerDown(null);
            trigger.OnPointerUp(null);
            EngineLoop.RunFrames(30);

            var condition = popups.GetCommonPopupTransition(302);
            // Walking from the top popup through each parent checks popup 302 against every open
            // popup, not just the top one.
            for (var open = popups.GetTopTransition(); open != null; open = popups.GetParentTransitionOf(open))
            {
                Assert.NotSame(condition, open);
            }
            Assert.Same(popups.GetCommonPopupTransition(301), popups.GetTopTransition());
            // The popups are closed and the objects destroyed so later tests in the shared
            // engine-loop collection start without them.
            popups.CloseAllImmediately();
            Object.Destroy(view.gameObject);
            Object.Destroy(popups.gameObject);
        }

        /// <summary>
        /// Stub thumbnail model: IsSelected emits true once, and the remaining members are fixed
        /// values or null.
        /// </summary>
        private class SelectedUnit : ICommonCharacterThumbnailViewModel
        {
            public int UniqueID => 1;
            public string ResourceID => "Chr0001";
            public int CharacterLevel => 1;
            public ICharacterParametersViewModel CharacterParameters => null;
            public bool DoesDisplayBreakLimt => false;
            public int CurrentBreakLimitCount => 0;
            public bool IsGradeDisplay => false;
            public int Grade => 1;
            public CharacterType CharacterType => default(CharacterType);
            public bool IsFriend => false;
            public IReadOnlyReactiveProperty<bool> IsLockProperty => new BoolReactiveProperty(false);
            public IObservable<bool> IsNew => Observable.Return(false);
            public bool IsTouchable => true;
            public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty(false);
            public IReadOnlyReactiveProperty<int> TapNumber => null;
            public IObservable<bool> IsSelected => Observable.Return(true);
            public void OnClickEvent() { }
            public void OnLongPressEvent() { }
            public IObservable<bool> InOrganization => Observable.Return(false);
            public IObservable<CharacterSortType> SortOrder => null;
            public Element Element => Element.RED;
        }

        /// <summary>
        /// Stub episode model: IsReleased is the observable passed in, so the test controls the
        /// release, and the two Never observables never emit.
        /// </summary>
        private class Episode : ICharacterEpisodeViewModel
        {
            public Episode(IObservable<bool> isReleased) { IsReleased = isReleased; }
            public IObservable<bool> IsReleased { get; }
            public string EvolutionGroupName => "Aster";
            public int StoryNumber => 1;
            public string EpisodeName => "First";
            public IObservable<bool> IsAlreadyRead => Observable.Return(false);
            public string EpisodeImageID => "Chr0001";
            public IObservable<Unit> ShowCharacterPopupObservable => Observable.Never<Unit>();
            public IObservable<ICharacterEpisodeViewModel> ShowEndEpisodeReadingObservable => Observable.Never<ICharacterEpisodeViewModel>();
            public GameType GameType => GameType.Normal;
            public string RewardText => "";
            public int RewardCount => 1;
            public string CurrencyIconID => "Itm0003";
            public CharacterEpisode CharacterEpisode => null;
            public CharacterEpisodeRead CharacterEpisodeRead => null;
            public void OnClickEventButton() { }
            public void OnClickCharacterStoryRead() { }
        }
    }
}
