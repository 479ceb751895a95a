/*
 * Presents one character library entry through the shared character-thumbnail interface, so the
 * library grid can reuse the common thumbnail. Only the resource ID, grade, character type,
 * element and the gray-out state come from the entry; level, lock, new mark, tap number, selection
 * and organization all return fixed values. The sort-filter stream passed in is exposed as the
 * sort type to show on the thumbnail. A tap on an acquired entry plays a sound and opens the
 * character detail popup, while a tap on an unacquired entry only plays a different sound.
 */
using System;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Library.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace UI.Scripts.PageViewModels.Library
{
    public class CommonCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        private readonly CharacterLibraryContent _content;
        private readonly IObservable<CharacterSortFilter> _sortFilterStream;

        /// <summary>
        /// Neither argument is checked for null; the content is read lazily by the properties, so a
        /// null entry fails on the first property read rather than here.
        /// </summary>
        public CommonCharacterThumbnailViewModel(CharacterLibraryContent content, IObservable<CharacterSortFilter> sortFilterStream)
        {
            _content = content;
            _sortFilterStream = sortFilterStream;
            CharacterParameters = new CharacterParametersViewModel(content); // NOTE:ライブラリでは表示を行わないため、新規作成
        }

        public int UniqueID => 0;

        /// <summary>
        /// The image comes from the lowest-grade master of the entry, the same one Grade reports
        /// through MinGrade.
        /// </summary>
        public string ResourceID => _content.MinCharacterMaster.ResourceID.Value;

        public int CharacterLevel => 0; // NOTE:ライブラリでは表示を行わないため適当に設定

        public ICharacterParametersViewModel CharacterParameters { get; private set; }
        public bool DoesDisplayBreakLimt => false; // NOTE:ライブラリではブレイク限界数表示は不要なため非表示

        public int CurrentBreakLimitCount => 1; // NOTE:ライブラリでは表示を行わないため、何を指定しても問題ない

        public bool IsGradeDisplay => false; // NOTE:ライブラリではグレードの表示は不要なため非表示

        public int Grade => _content.MinGrade;

        public CharacterType CharacterType => _content.Group.CharacterType;

        public bool IsFriend => false;

        /// <summary>
        /// Each read builds a new property seeded with false, and nothing ever pushes another
        /// value, so subscribers see false once.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> IsLockProperty => new BehaviorSubject<bool>(false).ToReadOnlyReactiveProperty();

        public IObservable<bool> IsNew => new BoolReactiveProperty(false);

        public bool IsTouchable => true;

        /// <summary>
        /// Acquisition is evaluated on every read, because each read wraps a fresh subject seeded
        /// with the entry's current state; the result is a snapshot and does not update on its own
        /// afterwards.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BehaviorSubject<bool>(!_content.IsAlreadyAcquired()).ToReadOnlyReactiveProperty();

        public IReadOnlyReactiveProperty<int> TapNumber => new BehaviorSubject<int>(0).ToReadOnlyReactiveProperty(); // NOTE:ライブラリでは表示を行わないため、何を指定しても問題ない

        public IObservable<bool> IsSelected => new BehaviorSubject<bool>(false).ToReadOnlyReactiveProperty();

        public void OnClickEvent()
        {
            // Reading IsGrayOuted here rebuilds it, so the tap uses the acquisition state at the
            // moment of the click.
            if (IsGrayOuted.Value == false)
            {
                SingletonMonoBehaviour<SoundPlayer>
                    .Instance
                    .PlayCommonSound(SoundTypeCommon.CommonSE4);

                // The popup transition has to be initialized with the entry before it is handed to
                // TransitionController, because the detail page reads the content it was given.
                var transition = PopupController.Instance.GetTransition<
                    LibraryCharacterDetailTransition
                >();
                transition.Initialize(_content);
                TransitionController.Instance.Transition(transition);
            }
            else
            {
                // Unacquired entries get a different sound and no popup.
                SingletonMonoBehaviour<SoundPlayer>
                    .Instance
                    .PlayCommonSound(SoundTypeCommon.CommonSE1);
            }
        }

        public void OnLongPressEvent()
        {
        }

        /// <summary>
        /// Each read returns a new subject that replays false to every subscriber.
        /// </summary>
        public IObservable<bool> InOrganization => new BehaviorSubject<bool>(false); // NOTE:ライブラリでは表示を行わないため、falseを替わりに返す

        /// <summary>
        /// Emits the SortType of each filter that reaches the stream, and nothing until one does.
        /// </summary>
        public IObservable<CharacterSortType> SortOrder => _sortFilterStream.Select(sortFilter => sortFilter.SortType);
        public Element Element => _content.Group.Element;
    }
}
