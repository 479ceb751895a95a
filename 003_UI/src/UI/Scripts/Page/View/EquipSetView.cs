/*
 * Drives the equipment-set screen, which has a slide list of character thumbnails with sort
 * controls and a panel for the tapped character. The panel shows level, name, images, base stats
 * with equipment bonuses, and the item in each of four slots. Bind must be called first; it builds
 * the header, footer and frame-count parts and links the controls to view-model streams, with
 * every subscription ending with this component. Start fills the per-slot lookup. A tap from
 * TapBaseCharacterViewModel stores the character, loads its images, recomputes stats, rebuilds the
 * slots and plays the open animation, and tapping or long-pressing a slot opens a popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment.Set;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.PageViewModels.SubTutorial;
using UI.Scripts.PageViewModels.UnitPage;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Character;
using System.Linq;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Page.View
{
    using Equipment = Program.Scripts.Domains.Equipment.Equipment;
    using Character = Program.Scripts.Domains.Character.Character;
    public class EquipSetView : MonoBehaviour
    {
        /// <summary>
        /// Lv表記のフォーマット
        /// </summary>
        private const string PARAMETER_LV_TEXT = "Lv{0}";
        /// <summary>
        /// 装備補正値を表記する"+3"の場合の"3"
        /// </summary>
        private const string PARAMETER_UPWARD_TEXT = "+{0}";

        /// <summary>
        /// Animator state played by ActivateCharaEquipScene to open the character equipment panel
        /// after a thumbnail tap.
        /// </summary>
        private const string CHARA_SET_EQUIP_BASE_OPEN = "EquipSet_CharaSelect";

        /// <summary>
        /// Animator state played by DeactivateCharaEquipScene when the cancel button closes the
        /// panel.
        /// </summary>
        private const string CHARA_SET_EQUIP_BASE_CLOSE = "EquipSet_CharaCancel";

        /// <summary>
        /// Plays the open and close states above; the coroutines yield on PlayAsync from this
        /// animator.
        /// </summary>
        [SerializeField] private Animator _animator;

        /// <summary>
        /// Holder whose NodeFactory instance carries the SlideListDView that Bind looks up and
        /// keeps in _slideListDView.
        /// </summary>
        [SerializeField] private GameObject _slideListDPartsNode = null;

        [SerializeField] private SlideListDView _slideListD = null;

        /// <summary>
        /// Its Instance must carry a PlusButtonView, which BindUnitFrameExpansionViews binds to the
        /// view model's PlusButtonViewModel.
        /// </summary>
        [SerializeField] [Tooltip("キャラ所持枠拡大ボタン")] private NodeFactory _plusButtonEquipmentNode = null;

        /// <summary>
        /// ソート条件文字列
        /// </summary>
        [SerializeField] private Text _sortNameText = null;

        /// <summary>
        /// 現在の所持キャラ枠数：表示値
        /// </summary>
        [SerializeField] private Text _haveUnitNumberTextCurrent = null;

        /// <summary>
        /// 最大所有増加キャラ枠数
        /// </summary>
        [SerializeField] private Text _haveUnitNumberTextMax = null;

        /// <summary>
        /// ソートボタン
        /// </summary>
        [SerializeField] private Button _sortButton = null;

        /// <summary>
        /// On maps to SortOrder.Ascending and off to Descending, and each change also scrolls the
        /// list back to the top.
        /// </summary>
        [SerializeField] private Toggle _sortOrderToggle = null;

        /// <summary>
        /// 強化ボタン
        /// </summary>
        [SerializeField] private Button _enhanceButton = null;

        [SerializeField] private GameObject _chatButton = null; // 先に設定しておかないとInstantiateできない

        [SerializeField] private GameObject _chatButtonNode = null;

        [SerializeField] private GameObject _footerAViewNode = null;

        [SerializeField] private FooterAView _footerA = null; // 先に設定しておかないとInstantiateできない

        /// <summary>
        /// Its Instance must carry a CategoryPlateView, which BindHeaderViews binds along with its
        /// information button.
        /// </summary>
        [SerializeField] private NodeFactory _categoryPlateNode = null;

        /// <summary>
        /// 立ち絵イラスト
        /// </summary> 
        [SerializeField] private Image _charaImage = null;

        /// <summary>
        /// (ユニット表示「無属性」など)
        /// </summary>
        [SerializeField] private Image _unitTypeIcon = null;

        /// <summary>
        /// Grade icon, which SetCharacterImages activates only once the grade sprite has loaded.
        /// </summary>
        [SerializeField] private Image _commonGradeMediumImage = null;

        /// <summary>
        /// ユニットLvナンバー アイコンレベル
        /// </summary>
        [SerializeField] private Text _unitLvNumberText = null;

        /// <summary>
        /// キャラ名 : 表記 「メルド（プリスト）」
        /// </summary>
        [SerializeField] private Text _charaNameText = null;

        /// <summary>
        /// プロフィール全体ロックアイコン
        /// </summary>
        [SerializeField] private Image _lockIconImage = null;

        /// <summary>
        ///  HP数値 表記
        ///  ●便利ポイント
        ///  上昇する能力値だけではなく、
        ///  N▲とあって能力値を下げるものもあるので、符号を付けるようにする
        ///  上昇値の場合には「+」を表示する
        /// </summary>
        [SerializeField] private Text _hpValueText = null;

        /// <summary>
        /// 装備による基礎HP上昇値
        /// </summary>
        [SerializeField] private Text _hpUpwordValueText = null;

        /// <summary>
        /// 攻 数値 表記
        /// </summary>
        [SerializeField] private Text _attackValueText = null;

        /// <summary>
        /// 装備による基礎攻撃上昇値
        /// </summary>
        [SerializeField] private Text _attackUpwordValueText = null;

        /// <summary>
        /// 防 数値 表記
        /// </summary>
        [SerializeField] private Text _defenceValueText = null;

        /// <summary>
        /// 装備による基礎防御上昇値
        /// </summary>
        [SerializeField] private Text _defenceUpwordValueText = null;

        /// <summary>
        /// 速 数値 表記
        /// </summary>
        [SerializeField] private Text _agilityValueText = null;

        /// <summary>
        /// 装備による基礎速さ上昇値
        /// </summary>
        [SerializeField] private Text _agilityUpwordValueText = null;

        /// <summary>
        /// HPパラメーター表記のiconイメージです
        /// </summary>
        [SerializeField] private Image _hpIconImage = null;

        /// <summary>
        /// 攻パラメーター表記のiconイメージです
        /// </summary>
        [SerializeField] private Image _attackIconImage = null;

        /// <summary>
        /// 防パラメーター表記のiconイメージです
        /// </summary>
        [SerializeField] private Image _defenceIconImage = null;

        /// <summary>
        /// 速パラメーター表記のiconイメージです
        /// </summary>
        [SerializeField] private Image _agilityIconImage = null;

        /// <summary>
        /// Clears the tapped character in the view model and plays the close animation.
        /// </summary>
        [SerializeField] private Button _cancelButton = null;

        [SerializeField] private Button _characterDetailButton = null; // キャラ詳細(編成画面)

        /// <summary>
        /// Status views for the four slots. Start registers each one under its EquipType, and
        /// UpdateCurrentEquipmentNode binds it to the worn item and shows it only when an item is
        /// worn.
        /// </summary>
        [SerializeField] private SetEquipStateBaseView _equipDetailStatusHead = null;

        [SerializeField] private SetEquipStateBaseView _equipDetailStatusBody = null;

        [SerializeField] private SetEquipStateBaseView _equipDetailStatusArm = null;

        [SerializeField] private SetEquipStateBaseView _equipDetailStatusFoot = null;

        /// <summary>
        /// Parent nodes for the worn-item prefabs, emptied and refilled on every refresh so that
        /// each slot holds a single clone.
        /// </summary>
        [SerializeField] private GameObject _currentEquipmentNodeHead = null;

        [SerializeField] private GameObject _currentEquipmentNodeBody = null;

        [SerializeField] private GameObject _currentEquipmentNodeArm = null;

        [SerializeField] private GameObject _currentEquipmentNodeFoot = null;

        /// <summary>
        /// Prefabs cloned under the matching node above each time a slot is rebuilt.
        /// </summary>
        [SerializeField] private DuringWearFitmentView _currentEquipmentViewHead = null;

        [SerializeField] private DuringWearFitmentView _currentEquipmentViewBody = null;

        [SerializeField] private DuringWearFitmentView _currentEquipmentViewArm = null;

        [SerializeField] private DuringWearFitmentView _currentEquipmentViewFoot = null;

        /// <summary>
        /// Slot name texts; Start pairs head with Hp, arm with Attack, body with Defense and foot
        /// with Speed.
        /// </summary>
        [SerializeField] private Text _equipmentNameTextHead = null;

        [SerializeField] private Text _equipmentNameTextBody = null;

        [SerializeField] private Text _equipmentNameTextArm = null;

        [SerializeField] private Text _equipmentNameTextFoot = null;

        /// <summary>
        /// Start must run before any slot refresh, because UpdateCurrentEquipmentNode indexes this
        /// by EquipType and a missing key throws KeyNotFoundException.
        /// </summary>
        private Dictionary<EquipType, EequipDetailStatuses> _equipDetailStatuses = new Dictionary<EquipType, EequipDetailStatuses>();    // View表示用装備データ辞書

        private IEquipmentSetViewModel _viewModel; // 正しくはIEquipmentSetViewModel型

        private SlideListDView _slideListDView; // スライドリストD

        /// <summary>
        /// Set in Bind, replaced on every UpdateCurrentEquipment, and handed to the equipment
        /// change popup.
        /// </summary>
        private Equipments _equipments;

        /// <summary>
        /// Passed to each EquipmentViewModel built for a worn item or for the detail popup.
        /// </summary>
        private List<Character> _characters;

        /// <summary>
        /// Character whose panel is shown. OnClickThumbnail sets it, and UpdateCurrentEquipment
        /// reads it and needs it to be non-null.
        /// </summary>
        private CharacterListNodeViewModel _targetCharacterNodeViewModel;

        /// <summary>
        /// ボタンを押下した時の処理
        /// </summary>
        /// <returns>The on click sort button.</returns>
        private IObservable<Unit> OnClickSortButton()
        {
            // Bind subscribes to this once and forwards each tap to the view model's
            // OnClickSortButton.
            return _sortButton.OnClickAsObservable();
        }

        /// <summary>
        /// ボタンを押下した時の処理
        /// </summary>
        /// <returns>The on click enhance button.</returns>
        public IObservable<Unit> OnClickEnhanceButton()
        {
            // Nothing in this class subscribes to this stream.
            return _enhanceButton.OnClickAsObservable();
        }

        /// <summary>
        /// Stores the data, builds the header, frame-count and footer parts, then links the slide
        /// list and every control to the view model. All subscriptions use AddTo(this), so they end
        /// when this component is destroyed.
        /// </summary>
        public void Bind(IEquipmentSetViewModel equipmentSetViewModel, ICategoryPlateViewModel categoryPlateViewModel, Equipments equipments, List<Character> characters)
        {
            _viewModel = equipmentSetViewModel;

            _equipments = equipments;

            _characters = characters;

            BindHeaderViews(categoryPlateViewModel);

            BindUnitFrameExpansionViews(equipmentSetViewModel);

            BindFooterViews();

            // The slide list is fetched through the NodeFactory instance under
            // _slideListDPartsNode and must exist before the subscriptions below use it.
            _slideListDView = _slideListDPartsNode.GetComponent<NodeFactory>().Instance.GetComponent<SlideListDView>();

            // Initial fill from the current thumbnail list; later changes to the list arrive
            // through UpdateListNode.
            _slideListDView.Bind(_viewModel.CharacterThumbnailList.Value);

            // スライドリストのセンター部分の表示を差し替える
            _viewModel.CharacterThumbnailList
                             .Subscribe(UpdateListNode)
                             .AddTo(this);

           
            // ソート条件表示
            _viewModel.SortName
                .SubscribeToText(_sortNameText)
                .AddTo(this);

            // Keeps the maximum frame count text in step with the view model.
            equipmentSetViewModel.MaxCharacterFrameCount
                .SubscribeToText(_haveUnitNumberTextMax)
                .AddTo(this);

            // 降順、昇順を設定します
            _sortOrderToggle
                .OnValueChangedAsObservable()
                .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
                .Subscribe(sortOrder =>
                {
                    // Re-sorts first, then jumps to the top so that the new first thumbnail is in
                    // view.
                    _viewModel.OnClickSortOrderToggle(sortOrder);
                    _slideListDView.ChangeScrollMoveTop();
                })
                .AddTo(this);

            // 戻る
            _cancelButton.OnClickAsObservable()
                         .Subscribe(_ =>
                         {
                             // Null clears the selection in the view model; if it reaches the
                             // local OnClickThumbnail, that method returns early, so only the
                             // close animation changes the panel.
                             _viewModel.OnClickThumbnail(null);
                             StartCoroutine(DeactivateCharaEquipScene());
                         })
                         .AddTo(this);

            // ソート条件変更ボタン
            OnClickSortButton()
                .Subscribe(_ => { _viewModel.OnClickSortButton(); })
                .AddTo(this);

            // サムネをクリックしてキャラ設定を開始
            _viewModel.TapBaseCharacterViewModel
                .Subscribe(OnClickThumbnail)
                .AddTo(this);

            // キャラクター詳細ボタン(編成画面)
            _characterDetailButton.OnClickAsObservable()
                .Subscribe(_ => { _viewModel.OnClickCharacterDetailButton(_viewModel.TapBaseCharacterViewModel.Value); })
                .AddTo(this);

        }

        /// <summary>
        /// Binds the category plate and its information button, which opens the sub-tutorial for
        /// SubTutorialPage.EquipmentSet, then clones the chat button under its node.
        /// </summary>
        private void BindHeaderViews(ICategoryPlateViewModel categoryPlateViewModel)
        {
            // View -> カテゴリープレート
            var categoryPlateView = _categoryPlateNode.Instance.GetComponent<CategoryPlateView>();
            categoryPlateView.Bind(categoryPlateViewModel);

            // View -> サブチュートリアルsubTutorialPageで判断
            var subTutorialInvokerViewModel = new SubTutorialInvokerViewModel(SubTutorialPage.EquipmentSet);
            categoryPlateView.BindInformationButton(subTutorialInvokerViewModel);
            
            // View -> チャット
            Instantiate(_chatButton, _chatButtonNode.transform, false);
        }








        /// <summary>
        /// Clones the footer prefab under its node; the clone is not bound to any view model here.
        /// </summary>
        private void BindFooterViews()
        {
            // View -> フッターA
            Instantiate(_footerA, _footerAViewNode.transform, false);
        }

        /// <summary>
        /// Binds the frame-expansion plus button and writes the current character count as text
        /// once, while the maximum count follows MaxCharacterFrameCount.
        /// </summary>
        private void BindUnitFrameExpansionViews(IEquipmentSetViewModel equipmentSetViewModel)
        {
            // View -> 拡張ボタン
            var plusButtonView = _plusButtonEquipmentNode.Instance.GetComponent<PlusButtonView>();
            var plusButtonViewModel = equipmentSetViewModel.PlusButtonViewModel;
            plusButtonView.Bind(plusButtonViewModel);

            // 現在所持枠数と拡張可能枠数
            _haveUnitNumberTextCurrent.text = equipmentSetViewModel.HavingCharacter.ToString();

            equipmentSetViewModel.MaxCharacterFrameCount
                .SubscribeToText(_haveUnitNumberTextMax)
                .AddTo(this);
        }

        // (処理のタイミング)  サムネイル選択時にキャラのパラメータと装備パラメータそして
        // 現在装備中の装備を表示更新を行います
        public void UpdateCurrentEquipment(Equipments equipments)
        {
            Debug.Log("UpdateCurrentEquipment");
            _equipments = equipments;
            // Recomputes the four bonus totals for the target character before the lines below
            // read them, so _targetCharacterNodeViewModel must already be set by OnClickThumbnail.
            _equipments.UpdateEquipmentsUpwordValue(_targetCharacterNodeViewModel);

            // Bonus texts use PARAMETER_UPWARD_TEXT, so a bonus of 150 shows as +150.
            _hpUpwordValueText.text = string.Format(PARAMETER_UPWARD_TEXT, _equipments.HpUpwordValue);
            _attackUpwordValueText.text = string.Format(PARAMETER_UPWARD_TEXT, _equipments.AttackUpwordValue);
            _defenceUpwordValueText.text = string.Format(PARAMETER_UPWARD_TEXT, _equipments.DefenceUpwordValue);
            _agilityUpwordValueText.text = string.Format(PARAMETER_UPWARD_TEXT, _equipments.AgilityUpwordValue);

            // Each shown stat is base plus bonus; for example, a base Hp of 1200 with a 150 bonus
            // shows 1350.
            _hpValueText.text = (_targetCharacterNodeViewModel.Strength.Hp + _equipments.HpUpwordValue).ToString();
            _attackValueText.text = (_targetCharacterNodeViewModel.Strength.Attack + _equipments.AttackUpwordValue).ToString();
            _defenceValueText.text = (_targetCharacterNodeViewModel.Strength.Defense + _equipments.DefenceUpwordValue).ToString();
            _agilityValueText.text = (_targetCharacterNodeViewModel.Strength.Agility + _equipments.AgilityUpwordValue).ToString();

            // Each slot is rebuilt with its own EquipType: head uses Hp, body Defense, arm Attack
            // and foot Speed.
            UpdateCurrentEquipmentNode(_targetCharacterNodeViewModel, _currentEquipmentViewHead, _currentEquipmentNodeHead, EquipType.Hp);
            UpdateCurrentEquipmentNode(_targetCharacterNodeViewModel, _currentEquipmentViewBody, _currentEquipmentNodeBody, EquipType.Defense);
            UpdateCurrentEquipmentNode(_targetCharacterNodeViewModel, _currentEquipmentViewArm, _currentEquipmentNodeArm, EquipType.Attack);
            UpdateCurrentEquipmentNode(_targetCharacterNodeViewModel, _currentEquipmentViewFoot, _currentEquipmentNodeFoot, EquipType.Speed);
        }

        /// 装備情報の表示処理
        private void UpdateCurrentEquipmentNode(CharacterListNodeViewModel nodeViewModel, DuringWearFitmentView view, GameObject node, EquipType type)
        {
            Equipment equipment = null;
            EquipmentViewModel viewModel = null;

            // Removes the previous clone so the slot holds only the one created below.
            node.transform.DestroyChildren();
            // Looks up the item the target character wears in this slot by its unique ID; null
            // means the slot is empty.
            equipment = _equipments.Find(new UniqueID(nodeViewModel.UniqueID), type);
            var isEquipedEquipment = (equipment != null);

            // wearEquipmentがnullの場合の処理はDuringWearFitmentView，DuringWearFitmentModel内で実装済み
            if (isEquipedEquipment)
            {
                // A view model is built only for a worn item, so an empty slot binds null.
                viewModel = new EquipmentViewModel(equipment, _characters);
                _equipDetailStatuses[type].EquipmentName.text = equipment.EquipmentName;
            }

            // 装着装備（プレハブ生成）
            DuringWearFitmentView instance = Instantiate(view, node.transform, false);
            // Binding happens for empty slots too, with viewModel still null.
            instance.Bind(viewModel);

            // タップしてある場合には
            instance
                .OnClickObservable
                .Subscribe(_ => { OnClickDuringWearFitment(type); })
                .AddTo(this);

            // 長押ししてある場合には
            if (isEquipedEquipment)
            {
                // Long press is wired only for a worn item, and it captures that equipment for the
                // detail popup.
                instance
                    .OnLongClickObservable
                    .Subscribe(_ => { OnLongClickDuringWearFitment(equipment); })
                    .AddTo(this);
            }
            // 上昇パラを表示
            _equipDetailStatuses[type].EequipDetailStatus.Bind(equipment);

            // The status view is bound in both cases, then shown or hidden together with the bonus
            // text depending on whether an item is worn.
            _equipDetailStatuses[type].EequipDetailStatus.gameObject.SetActive(isEquipedEquipment); // 装備ステータス表示エリアの表示非表示を切り替え.
            _equipDetailStatuses[type].UpwordValues.gameObject.SetActive(isEquipedEquipment); // 装備ステータス表示エリアの表示非表示を切り替え.
        }

        // タップ時
        private void OnClickDuringWearFitment(EquipType type)
        {
            // Opens the equipment change popup for the tapped slot and hands it this view, the
            // slot type, the selected character's unique ID and the current equipment set.
            SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            EquipChangeTransition transition = PopupController.Instance.GetTransition<EquipChangeTransition>();
            transition.Initialize(this, type, _viewModel.TapBaseCharacterViewModel.Value.UniqueID, _equipments);
            TransitionController.Instance.Transition(transition);
        }

        // 長押し時
        private void OnLongClickDuringWearFitment(Equipment equipment)
        {
            // Plays a sound, then opens the detail popup with a new view model for the
            // long-pressed item.
            SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            EquipmentDetailTransition transition = PopupController.Instance.GetTransition<EquipmentDetailTransition>();
            transition.Bind(new EquipmentViewModel(equipment, _characters));
            TransitionController.Instance.Transition(transition);
        }

        /// <summary>
        /// サムネをクリックしたら発行する。
        /// キャラをセットアップしてからInブレンドを行います
        /// サムネイルの位置が上下でズレないようにDoTweenのデリゲートを活用して処理の完了後に行うように設定をしておきます
        /// </summary>
        /// <param name="viewModel">View model.</param>
        private void OnClickThumbnail(CharacterListNodeViewModel viewModel)
        {
            // A null selection leaves the panel and _targetCharacterNodeViewModel unchanged.
            if (viewModel == null)
            {
                return;
            }
            SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            
            // Stored before UpdateCurrentEquipment below, because that method reads it.
            _targetCharacterNodeViewModel = viewModel;

            // 各種表示情報を更新します
            _unitLvNumberText.text = string.Format(PARAMETER_LV_TEXT, viewModel.CharacterLevel);
            _charaNameText.text = viewModel.Name;
            // Lock icon visibility follows the lock state at tap time only; later changes of
            // IsLockProperty are not observed here.
            _lockIconImage.gameObject.SetActive(viewModel.IsLockProperty.Value);

            // 画像の表示をセットします
            SetCharacterImages(viewModel);

            // 装備情報
            UpdateCurrentEquipment(_equipments);

            // 編成画面を表示します　※ 装備編成用ウィンドウでOpenモーションを呼んでもアニメーションが立ち上がらない事があったのでここでアニメーションを入れてあります
            StartCoroutine(ActivateCharaEquipScene());
        }

        /// <summary>
        /// キャラ画像をセットする。
        /// </summary>
        /// <returns>The character images.</returns>
        /// <param name="viewModel">View model.</param>
        private void SetCharacterImages(CharacterListNodeViewModel viewModel)
        {
            // Each image loads asynchronously and is applied when its sprite arrives, so they can
            // appear in any order. Failures are logged under the AssetBundle tag with a label
            // naming the image.
            CommonGradeImageLoader.LoadGradeIconWithoutBG(viewModel.Grade)
                .Subscribe(
                    sprite =>
                    {
                    // Activated only after a sprite arrives, so the grade image stays as it was if
                    // loading fails.
                    _commonGradeMediumImage.gameObject.SetActive(true);
                    _commonGradeMediumImage.sprite = sprite;
                    },
                    ex =>
                    {
                        Debug.unityLogger.LogError("AssetBundle", "[CommonGradeSmallImage]" + ex.Message);
                    })
                .AddTo(this);

            MyPageCharacterImageLoader.LoadWholeCharacter(viewModel.ResourceID)
                  .Subscribe(
                    sprite =>
                    {
                        _charaImage.sprite = sprite;
                    },
                    ex =>
                    {
                        Debug.unityLogger.LogError("AssetBundle", "[InnerCharaImage]" + ex.Message);
                    })
                  .AddTo(this);

            CommonIconLoader.LoadUnitTypeIconImage(viewModel.CharacterType)
                .Subscribe(
                    sprite =>
                    {
                        _unitTypeIcon.sprite = sprite;
                        _unitTypeIcon.gameObject.SetActive(true);
                    },
                    ex =>
                    {
                        Debug.unityLogger.LogError("AssetBundle", "[IconCommon]" + ex.Message);
                    })
                .AddTo(this);
            
             
            // The lock sprite is set whatever the lock state, since OnClickThumbnail already
            // decided visibility.
            CommonIconLoader.LoadLockIcon()
                .Subscribe(sprite =>
                {
                    _lockIconImage.sprite = sprite;
                })
                .AddTo(this);
            
            // One icon per stat row, in the same Hp, Attack, Defense, Agility order as the value
            // texts.
            LoadParameterIconImage(CharacterStatusParameterType.Hp, _hpIconImage);
            LoadParameterIconImage(CharacterStatusParameterType.Attack, _attackIconImage);
            LoadParameterIconImage(CharacterStatusParameterType.Defense, _defenceIconImage);
            LoadParameterIconImage(CharacterStatusParameterType.Agility, _agilityIconImage);
        }

        /// <summary>
        /// Loads the icon for one stat type and shows the given image once its sprite is set.
        /// </summary>
        private void LoadParameterIconImage(CharacterStatusParameterType type, Image imageObject)
        {
            CommonIconLoader.LoadParameterIconImage(type)
                .Subscribe(sprite =>
                {
                    imageObject.sprite = sprite;
                    imageObject.gameObject.SetActive(true);
                })
                .AddTo(this);
        }

        /// <summary>
        /// 編成画面を表示します
        /// </summary>
        /// <returns>The scene start animation.</returns>
        private IEnumerator ActivateCharaEquipScene()
        {
            // Waits for the open state to finish, then one more frame before the coroutine ends.
            yield return _animator.PlayAsync(CHARA_SET_EQUIP_BASE_OPEN);
            yield return null;
        }

        /// <summary>
        /// 編成画面を非表示にする
        /// </summary>
        /// <returns>The scene shutdown animation.</returns>
        private IEnumerator DeactivateCharaEquipScene()
        {
            // Same pattern as the open coroutine, using the close state.
            yield return _animator.PlayAsync(CHARA_SET_EQUIP_BASE_CLOSE);
            yield return null;
        }
        /// <summary>
        /// Builds the slot lookup used by UpdateCurrentEquipmentNode and starts the page BGM.
        /// </summary>
        private void Start()
        {
            // Each entry groups one slot's name text, bonus text and status view. Dictionary.Add
            // throws on a duplicate key, so this must run only once.
            _equipDetailStatuses.Add(EquipType.Hp,      new EequipDetailStatuses { EquipmentName = _equipmentNameTextHead, UpwordValues = _hpUpwordValueText, EequipDetailStatus = _equipDetailStatusHead });
            _equipDetailStatuses.Add(EquipType.Attack,  new EequipDetailStatuses { EquipmentName = _equipmentNameTextArm, UpwordValues = _attackUpwordValueText, EequipDetailStatus = _equipDetailStatusArm });
            _equipDetailStatuses.Add(EquipType.Defense, new EequipDetailStatuses { EquipmentName = _equipmentNameTextBody, UpwordValues = _defenceUpwordValueText, EequipDetailStatus = _equipDetailStatusBody });
            _equipDetailStatuses.Add(EquipType.Speed,   new EequipDetailStatuses { EquipmentName = _equipmentNameTextFoot, UpwordValues = _agilityUpwordValueText, EequipDetailStatus = _equipDetailStatusFoot });
            // The loaded clip is played only when it is non-null.
            BgmSoundLoader.LoadMyPage()
                                   .Subscribe(
                                       audioClip =>
                                       {
                                           if (audioClip == null)
                                           {
                                               return;
                                           }

                                           SoundPlayer.Instance.PlayBgm(audioClip);
                                       }
                                   )
                                   .AddTo(this);
        }

        /// <summary>
        /// ユーザーが得っているカードの一覧を見られるスライドリストの更新を行います
        /// ユーザーがソートする処理を行った場合に呼ばれます
        /// </summary>
        private void UpdateListNode(List<ICommonCharacterThumbnailViewModel> paramList)
        {
            // Passes the re-sorted thumbnail list to the slide list for redrawing.
            _slideListDView.UpdateList(paramList);
        }

        /// <summary>
        /// 編成時に表示する上昇値専用のデータを格納するプライベートクラス
        /// </summary>
        private class EequipDetailStatuses
        {
            /// <summary>
            /// 装備名を表示するテキストです
            /// </summary>
            public Text EquipmentName;

            /// <summary>
            /// 上昇値を表示するテキストです
            /// </summary>
            public Text UpwordValues;

            /// <summary>
            /// 上昇値・装備名を格納する装備詳細データを格納します
            /// </summary>
            public SetEquipStateBaseView EequipDetailStatus;
        }
    }
}
