/*
 * Thumbnail view model for a character in a plain list view, built from a domain character, its
 * equipment and a sort-filter stream. Display values are read from the character on each access.
 * Selection, tap count, gray-out, friend and break-limit values are fixed constants, so the
 * thumbnail never shows them. Tap and long press go to the same handler, which shows a
 * material-detail popup for material characters and opens the character detail transition for all
 * others.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Character
{
    public class CharacterListThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        private const int MATERIAL_DETAIL_POPUP_ID = 59;
        private const string MATERIAL_DETAIL_POPUP_BODY_FORMAT = "{0}\n{1}";

        /// <param name="character">キャラクター</param>
        /// <param name="equipments">装備</param>
        /// <param name="sortObservable">ソートタイプ</param>
        public CharacterListThumbnailViewModel(Program.Scripts.Domains.Character.Character character,
            Equipments equipments,
            IObservable<Program.Scripts.Domains.Character.CharacterSortFilter.CharacterSortFilter> sortObservable)
        {
            _character = character;
            _equipments = equipments;
            // Only the sort type of each emitted filter is passed on; nothing is subscribed here,
            // so the mapping runs only once the view subscribes to SortOrder.
            SortOrder = sortObservable.Select(x => x.SortType);
        }

        private readonly Program.Scripts.Domains.Character.Character _character;
        private readonly Equipments _equipments;

        #region 表示するデータ情報

        public int UniqueID => _character.UniqueID.Value;
        public string ResourceID => _character.Group.ResourceID.Value;
        public bool IsGradeDisplay => true;
        public int Grade => _character.Spec.Grade.Value;
        public CharacterType CharacterType => _character.Group.CharacterType;
        public IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;
        /// <summary>
        /// Emits the organized flag once, as read when the property is accessed; later party
        /// changes do not reach an existing subscription.
        /// </summary>
        public IObservable<bool> InOrganization => Observable.Return(_character.UserSettings.IsOrganzed);
        public int CharacterLevel => _character.Strength.Level;
        public ICharacterParametersViewModel CharacterParameters =>
            new CharacterParametersViewModel(_character, _equipments);

        /// <summary>
        /// New状態。NewフラグがONかつ編成していないユニットのみNewを表示する
        /// </summary>
        public IObservable<bool> IsNew =>
            Observable.CombineLatest(new BoolReactiveProperty(_character.IsNew), InOrganization, (b1, b2) => b1 && !b2);

        #endregion

        /// <summary>
        /// タップ処理
        /// </summary>
        public void OnClickEvent()
        {
            TransitionCharacterDetail();
        }

        /// <summary>
        /// キャラクター詳細画面に遷移する処理
        /// </summary>
        public void OnLongPressEvent()
        {
            TransitionCharacterDetail();
        }

        /// <summary>
        /// 素材キャラの場合は、素材画面のコンファームに似たポップアップを開きます
        /// 素材キャラ以外の場合は、ユニット詳細に遷移
        /// </summary>
        private void TransitionCharacterDetail()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            if (_character.IsMaterialType)
            {
                // Material characters get common popup 59 instead of the detail page, and the
                // thumbnail binding and body text are placed on its config here.
                var transition = PopupController.Instance.GetCommonPopupTransition(MATERIAL_DETAIL_POPUP_ID);
                transition.Config.BindForOtherPrefab = o =>
                {
                    o.GetComponent<CommonUnitThumbnail>().Bind(new MaterialCharaPopupCommonThumbnailViewModel(_character));
                };
                // The body shows the name on the first line and the flavor text on the second.
                transition.Config.BodyText = string.Format(MATERIAL_DETAIL_POPUP_BODY_FORMAT, _character.Name, _character.Group.Flavor.Text.Value);
                // Any button choice only closes the popup; the selected type is ignored.
                PopupController.Instance.ObservableCommonPopupSelectButton(MATERIAL_DETAIL_POPUP_ID).Subscribe(type =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                });
                return;
            }

            // Non-material characters open the detail page bound to the character's id and its
            // live lock property.
            var characterTransition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
            characterTransition.Bind(_character.UniqueID, _character.UserSettings.IsLock);
            TransitionController.Instance.Transition(characterTransition);
        }

        /// <summary>
        /// The remaining members are constants: no break-limit badge, no friend mark, never grayed
        /// out or selected, and a tap count of 0. The property-typed ones build a new property on
        /// every read.
        /// </summary>
        public bool DoesDisplayBreakLimt => false;

        public int CurrentBreakLimitCount => 0;

        public bool IsFriend => false;

        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty(false);
        public IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty(0);
        public IObservable<CharacterSortType> SortOrder { get; private set; }

        public IObservable<bool> IsSelected => new BoolReactiveProperty(false);

        public Element Element => _character.Group.Element;
        public bool IsTouchable => true;
    }
}
