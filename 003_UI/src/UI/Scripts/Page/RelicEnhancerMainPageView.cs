/*
 * Builds the relic enhancer screen from a main view model. Bind instantiates cell-group prefabs
 * and the lines between them for one category under named slot objects, then wires cell selection,
 * the effect confirmation view and the buttons. The category buttons destroy what was instantiated
 * and rebuild groups and lines for the chosen EnhancerType, whose integer value indexes
 * RelicEnhancerViewModelList. Lines are always built after groups, because each line endpoint is
 * read from a cloned group object found by name under the group node. The cached search transform,
 * the stored view model, the single confirmation object and the serial disposable are the state
 * these steps share.
 */
using System;
using Program.Scripts.Domains.RelicEnhancer;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.RelicEnhancers;
using UI.Scripts.PageViewModels.SubTutorial;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.RelicEnhancer;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using Vexe.Runtime.Extensions;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page
{
    /// <summary>
    /// MonoBehaviour view that turns the enhancer view models into instantiated prefabs; nothing is
    /// built until Bind is called.
    /// </summary>
    public class RelicEnhancerMainPageView : MonoBehaviour
    {
        /// <summary>
        /// Prefab instantiated once for each line view model, then bound with the world positions
        /// of both end cells.
        /// </summary>
        [SerializeField, Header("グループ用のライン")]
        private GameObject _groupLine;
        /// <summary>
        /// Prefab instantiated at most once, the first time a confirmation is shown, and kept in
        /// _openEffectConfirmationGameObject.
        /// </summary>
        [SerializeField, Header("開放効果確認")]
        private GameObject _openEffectConfirmation;
        /// <summary>
        /// GetGroupType returns this prefab for TypeEins, the next one for TypeZwei and the
        /// connection prefab for any other group type.
        /// </summary>
        [SerializeField, Header("セルグループ１")]
        private GameObject _cellGroup1;
        [SerializeField, Header("セルグループ２")]
        private GameObject _cellGroup2;
        [SerializeField, Header("セルコネクション")]
        private GameObject _cellGroupConnection;
        [SerializeField, Header("背景")]
        private GameObject _backgroundImageParts;
        [SerializeField, Header("カテゴリープレート")]
        private NodeFactory _categoryPlatePrefab;
        [SerializeField, Header("アリーナ通貨")]
        private GameObject _havePointHeaderArenaCoinParts;
        [SerializeField, Header("ゴールド通貨")]
        private GameObject _havePointHeaderGoldParts;
        [SerializeField, Header("選択中のトグル")]
        private ISelectedToggleGroupViewModel _openToggleGroupPartsViewModel;
        [SerializeField, Header("開放効果確認")]
        private IEffectConfirmationViewModel _effectConfirmationPartsViewModel;
        [SerializeField, Header("開放中効果一覧ボタン")]
        private GameObject _releasingWithinEffectListButton;
        [SerializeField, Header("ズームボタン")]
        private GameObject _zoomButton;
        [SerializeField, Header("セル開放報酬条件")]
        private IRequiredItemViewModel _rewardGroupViewModel;
        [SerializeField, Header("残りセル開放数")]
        private GameObject _remainingCellReleasingNumberText;
        [SerializeField, Header("リワード画像")]
        private GameObject _rewardGroupNodeGameObject;
        [SerializeField, Header("フッター")]
        private NodeFactory _footerAPartsViewModel;
        /// <summary>
        /// Root of the layout: its children are named slots that groups and lines are placed under,
        /// and ClearALL empties each slot.
        /// </summary>
        [SerializeField, Header("セルグループノード")]
        private GameObject _relicEnhancersGroupNode;
        /// <summary>
        /// Parent of the confirmation view; its Animator is also handed to
        /// EffectConfirmationView.Bind.
        /// </summary>
        [SerializeField, Header("効果パーツノード")]
        private GameObject _effectViewPartsNode;
        [SerializeField, Header("画面")]
        private InputActionEventTrigger _inputActionEventTrigger;
        [SerializeField, Header("アリーナコイン")]
        private NodeFactory _haveArenaCoinPartsNode;
        [SerializeField, Header("ゴールド")]
        private NodeFactory _haveGoldPartsNode;
        [SerializeField, Header("効果一覧表示")]
        private GameObject _openEffectViewList;
        /// <summary>
        /// A click opens the popup listing the effects that are currently open.
        /// </summary>
        [SerializeField, Header("ボタンイベント"), Tooltip("開放中効果一覧")]
        private InputActionEventTrigger _inputOpenPowerListViewTrigger;
        /// <summary>
        /// These four triggers each rebuild the screen for one EnhancerType: Standard, Element,
        /// CharaType and BattleType.
        /// </summary>
        [SerializeField, Tooltip("基本ボタンイベント")]
        private InputActionEventTrigger _inputStanderdActionEventTrigger;
        [SerializeField, Tooltip("属性ボタンイベント")]
        private InputActionEventTrigger _inputElementActionEventTrigger;
        [SerializeField, Tooltip("キャラタイプボタンイベント")]
        private InputActionEventTrigger _inputCharaTypeActionEventTrigger;
        [SerializeField, Tooltip("バトルタイプボタンイベント")]
        private InputActionEventTrigger _inputBattleTypeActionEventTrigger;

        /// <summary>
        /// Slot name of a normal group, filled with the GroupID value, so GroupID 3 gives
        /// "CellGroupPartsNode_3".
        /// </summary>
        private const string GROUP_NAME = "CellGroupPartsNode_{0}";
        private const string GROUPCONNECTION_NAME = "CellGroupConnectionPartsNode_{0}";
        /// <summary>
        /// Line slot names take the from and to GroupID values in that order, so a line from group
        /// 1 to group 2 gives "CellLinePartsNode_CellGroup1_CellGroup2".
        /// </summary>
        private const string GROUPLINE_CONNECTION = "CellLinePartsNode_CellGroup{0}_Connection{1}";
        private const string GROUPLINE_GROUPCELL = "CellLinePartsNode_CellGroup{0}_CellGroup{1}";
        /// <summary>
        /// Unity appends "(Clone)" to the name of an instantiated object, so these names match only
        /// while the group prefabs are named CellGroup plus the GroupType integer, or
        /// CellGroupConnection.
        /// </summary>
        private const string CLONE_GROUP_CELL = "CellGroup{0}(Clone)";
        private const string CLONE_GROUPCONNECTION_CELL = "CellGroupConnection(Clone)";

        /// <summary>
        /// Set in Bind to the same transform GetGroupDataNode returns; FindGroupCellPostion reads
        /// it, so Bind must run before any line is built.
        /// </summary>
        private Transform _serchStartTransform;
        /// <summary>
        /// Kept so the category buttons can rebuild without Bind being called again.
        /// </summary>
        private IRelicEnhancerMainViewModel _relicEnhancerstMainViewModel;
        private GameObject _openEffectConfirmationGameObject;
        /// <summary>
        /// Holds the one live open subscription; assigning a new Disposable disposes the one before
        /// it.
        /// </summary>
        private readonly SerialDisposable _effectConfirmationDisposable = new SerialDisposable();

        /// <summary>
        /// Order matters: the search root is cached first, then the Standard groups are built, and
        /// only then their lines, which look up the cloned groups.
        /// </summary>
        public void Bind(IRelicEnhancerMainViewModel relicEnhancerstMainViewModel)
        {
            _serchStartTransform = GetGroupDataNode();
            _relicEnhancerstMainViewModel = relicEnhancerstMainViewModel;
            // Ties the serial disposable to this component's lifetime, so the last open
            // subscription is disposed with it.
            _effectConfirmationDisposable.AddTo(this);

            // 標準効果開放グループ配置
            InitViewGroup(relicEnhancerstMainViewModel);

            // 標準効果ライン表示
            InitViewGroupLine(relicEnhancerstMainViewModel);

            // Binds the category plate's information button to the RelicEnhancers sub-tutorial.
            var categoryPlateView = _categoryPlatePrefab.Instance.GetComponent<CategoryPlateView>();
            var viewModel = new SubTutorialInvokerViewModel(SubTutorialPage.RelicEnhancers);
            categoryPlateView.BindInformationButton(viewModel);

            // 選択されているボタンGROUPの情報を取得する
            // Every category's cells are subscribed, since the toggle buttons show another
            // category without binding again.
            foreach (var viewSelcetRelicEnhancerGroup in _relicEnhancerstMainViewModel.RelicEnhancerViewModelList)
            {
                //　選択したCell情報を取得
                viewSelcetRelicEnhancerGroup.RelicEnhancerCellObservable()
                    .Subscribe(selectCellViewModel =>
                    {
                        Debug.Log("CELL Opend START [ " + selectCellViewModel.CellPositionNumber + " ]");
                        // The selection goes only to the main view model; the view reacts later,
                        // through EffectConfirmationObservable.
                        _relicEnhancerstMainViewModel.SelectEnhancer(selectCellViewModel);
                    }).AddTo(this);
            }

            // 開放確認画面を表示する
            relicEnhancerstMainViewModel.EffectConfirmationObservable
                .Subscribe(selectEnhancer =>
                {
                    // Binding comes before opening, so the shared confirmation view holds this
                    // cell's model before its open event is subscribed.
                    InitViewEffectConfirmation(selectEnhancer.EffectConfirmationViewModel);
                    OpenEffectConfirmation(selectEnhancer);
                })
                .AddTo(this);

            // 開放中効果一覧を表示
            _inputOpenPowerListViewTrigger.OnInputActionAsObservable(InputActionType.Click)
                .Subscribe(_ => { OnClickOpenEffectListButton(); });

            //　セルタイプボタンの初期化
            InitViewSelectType();
        }

        // 開放効果確認部
        private void InitViewEffectConfirmation(IEffectConfirmationViewModel effectViewModel)
        {
            // 設置先用のNode取得
            var node = GetEffectViewNode();
            // The object is created only on the first confirmation; every later one rebinds the
            // same instance with the new cell's model.
            if (_openEffectConfirmationGameObject == null)
            {
                _openEffectConfirmationGameObject = Instantiate(
                    _openEffectConfirmation,
                    node.transform.position,
                    Quaternion.identity,
                    node
                );
            }
            var effectConfirmationView = _openEffectConfirmationGameObject.GetComponent<EffectConfirmationView>();
            effectConfirmationView.Bind(node.GetComponent<Animator>(), effectViewModel);
        }

        // 開放確認画面を開く
        private void OpenEffectConfirmation(ICellViewModel selectEnhancer)
        {
            // Each cell carries its own confirmation model, and that model provides the open
            // event.
            var effectModel = selectEnhancer.EffectConfirmationViewModel;
            // Each selection replaces the previous subscription, so only the latest selected cell
            // has a handler; the Selected filter keeps unselected cells from changing.
            _effectConfirmationDisposable.Disposable = effectModel.EffectConfirmationOpenObservable
                .Where(_ => selectEnhancer.Selected)
                .Subscribe(openEffect =>
                {
                    // Applied to the cell captured at subscription time, which is the most
                    // recently confirmed cell.
                    selectEnhancer.ChangeOpendCondition();
                });
        }

        // セルタイプのボタン初期化
        private void InitViewSelectType()
        {
            // Each button sends a fixed EnhancerType to PushToggleButton, and each subscription is
            // disposed with this component.
            _inputStanderdActionEventTrigger.OnInputActionAsObservable(InputActionType.Click)
                .Subscribe(_ => { PushToggleButton(EnhancerType.Standard); })
                .AddTo(this);

            _inputElementActionEventTrigger.OnInputActionAsObservable(InputActionType.Click)
                .Subscribe(_ => { PushToggleButton(EnhancerType.Element); })
                .AddTo(this);

            _inputCharaTypeActionEventTrigger.OnInputActionAsObservable(InputActionType.Click)
                .Subscribe(_ => { PushToggleButton(EnhancerType.CharaType); })
                .AddTo(this);

            _inputBattleTypeActionEventTrigger.OnInputActionAsObservable(InputActionType.Click)
                .Subscribe(_ => { PushToggleButton(EnhancerType.BattleType); })
                .AddTo(this);
        }

        //　各GROUPに対応したボタンを押下したときの画面初期化
        private void PushToggleButton(EnhancerType selectType)
        {
            //　クリア処理
            ClearALL();
            // ClearALL runs first, so only one category's objects exist at a time; groups again
            // come before lines.
            InitViewGroup(_relicEnhancerstMainViewModel, selectType);
            InitViewGroupLine(_relicEnhancerstMainViewModel, selectType);
        }

        /// <summary>
        /// セルグループを生成する
        /// </summary>
        /// <param name="relicEnhancerstMainViewModel">メインビューモデル</param>
        /// <param name="selectType">セルタイプ</param>
        private void InitViewGroup(IRelicEnhancerMainViewModel relicEnhancerstMainViewModel,
            EnhancerType selectType = EnhancerType.Standard)
        {
            // The list position has to match the enum's integer value; a value beyond the list's
            // length throws.
            var cellGroupViewModelList =
                relicEnhancerstMainViewModel.RelicEnhancerViewModelList[(int) selectType].CellGroupViewModelList;
            foreach (var groupViewModel in cellGroupViewModelList)
            {
                //　生成するGroupパーツと置き場決め
                var groupParts = GetGroupType(groupViewModel.GroupType);
                var findPosition = GetGroupPositionName(groupViewModel);
                // Transform.Find returns null when no child has that name, and the Instantiate
                // call below then throws on the null slot.
                var groupPostion = GetGroupDataNode().Find(findPosition);
                // Placed at the slot's position with identity rotation and parented to the slot,
                // so ClearALL can remove it later.
                var pg = Instantiate(
                    groupParts,
                    groupPostion.transform.position,
                    Quaternion.identity,
                    groupPostion);

                var groupView = pg.GetComponent<GroupView>();
                groupView.Bind(groupViewModel);
            }
        }

        /// <summary>
        ///　セルグループを繋ぐラインを生成する
        /// </summary>
        /// <param name="relicEnhancerstMainViewModel">メインビューモデル</param>
        /// <param name="selectType">セルタイプ</param>
        private void InitViewGroupLine(IRelicEnhancerMainViewModel relicEnhancerstMainViewModel,
            EnhancerType selectType = EnhancerType.Standard)
        {
            var lineGroupViewModelList =
                relicEnhancerstMainViewModel.RelicEnhancerViewModelList[(int) selectType].LineGroupViewModelList;

            foreach (var lineViewModel in lineGroupViewModelList)
            {
                // Both ends are looked up by ID and type within the same category; a null result
                // makes GetFindLinePositionName throw.
                var fromGtoup = serchCellGroupViewModel(relicEnhancerstMainViewModel,
                    lineViewModel.FromGroupID, lineViewModel.FromConnectGroupType, selectType);
                var toGroup = serchCellGroupViewModel(relicEnhancerstMainViewModel,
                    lineViewModel.ToGroupID, lineViewModel.ToConnectGroupType, selectType);

                var findPosition = GetFindLinePositionName(fromGtoup, toGroup);
                var groupLinePostion = GetGroupDataNode().Find(findPosition);

                // ライン線を繋げる地点をViewModelから探す
                var fromCellPosiiton = FindGroupCellPostion(fromGtoup, lineViewModel.FromCellViewModel.CellPositionNumber);
                var toCellPosition = FindGroupCellPostion(toGroup, lineViewModel.ToCellViewModel.CellPositionNumber);

                // Unlike the groups, a line takes its slot's rotation as well as its position.
                var pg = Instantiate(
                    _groupLine,
                    groupLinePostion.position,
                    groupLinePostion.rotation,
                    groupLinePostion);

                var lineView = pg.GetComponent<LineView>();
                lineView.Bind(lineViewModel, fromCellPosiiton, toCellPosition);
            }
        }

        /// <summary>
        /// ViewModelからグループを探す
        /// </summary>
        /// <param name="relicEnhancerstMainViewModel">メインビューモデル</param>
        /// <param name="groupId">探すグループのGroupID</param>
        /// <param name="groupType">探すグループのGroupType</param>
        /// <param name="selectType">セルタイプ</param>
        private ICellGroupViewModel serchCellGroupViewModel(IRelicEnhancerMainViewModel relicEnhancerstMainViewModel,
            GroupID groupId, EnhancerGroupType groupType,
            EnhancerType selectType = EnhancerType.Standard)
        {
            // Linear search that returns the first group matching both type and ID; both are
            // compared because a connection group and a normal group can have the same ID value
            // and still get different slot names.
            var cellGroupViewModelList =
                relicEnhancerstMainViewModel.RelicEnhancerViewModelList[(int) selectType].CellGroupViewModelList;

            foreach (var cellViewModelGroup in cellGroupViewModelList)
            {
                if (cellViewModelGroup.GroupType == groupType)
                {
                    if (cellViewModelGroup.GroupID.Value == groupId.Value)
                    {
                        return cellViewModelGroup;
                    }
                }
            }
            // Null when no group in the category matches.
            return null;
        }

        // グループのNumber番目のCellの座標を返す
        private Vector3 FindGroupCellPostion(ICellGroupViewModel groupViewModel, int cellNum)
        {
            // クローンされたCellGroupを含んでいるGroupNodeGameObjectを探す
            var findPosition = GetGroupPositionName(groupViewModel);
            // Walks slot, then clone, then cell; for example a normal group with ID 2 and cell 4
            // is found as "CellGroupPartsNode_2", then "CellGroup{type}(Clone)", then
            // "CellPartsNode_4".
            var groupNode = _serchStartTransform.transform.Find(findPosition);

            // クローンされたCellGroupを探す
            var cloneName = GetCloneGroupName(groupViewModel);
            var groupCloneNode = groupNode.Find(cloneName);

            // CellPartsを取得する
            var findCellPositionName = string.Format("CellPartsNode_{0}", cellNum);
            var gooupCell = groupCloneNode.Find(findCellPositionName);

            // Returns a world-space position, because the line is built from world coordinates.
            return gooupCell.position;
        }

        // 表示Groupノードの名前を取得
        private string GetGroupPositionName(ICellGroupViewModel groupViewModel)
        {
            // Connection groups and normal groups use separate slot names, even when their ID
            // values are the same.
            if (groupViewModel.GroupType == EnhancerGroupType.TypeConnect)
            {
                return String.Format(GROUPCONNECTION_NAME, groupViewModel.GroupID.Value);
            }

            return String.Format(GROUP_NAME, groupViewModel.GroupID.Value);
        }

        // セル群の名前
        private string GetCloneGroupName(ICellGroupViewModel groupViewModel)
        {
            if (groupViewModel.GroupType == EnhancerGroupType.TypeConnect)
            {
                return CLONE_GROUPCONNECTION_CELL;
            }

            // Uses the GroupType integer rather than the ID, so every group of one type resolves
            // to the same clone name inside its own slot.
            return String.Format(CLONE_GROUP_CELL, (int) groupViewModel.GroupType);
        }

        private string GetFindLinePositionName(ICellGroupViewModel fromCellViewModel, ICellGroupViewModel toCellViiewModel)
        {
            // If either end is a connection group, the connection format is used; a line from
            // group 1 to connection 2 gives "CellLinePartsNode_CellGroup1_Connection2".
            if (fromCellViewModel.GroupType == EnhancerGroupType.TypeConnect ||
                toCellViiewModel.GroupType == EnhancerGroupType.TypeConnect)
            {
                return String.Format(GROUPLINE_CONNECTION, fromCellViewModel.GroupID.Value, toCellViiewModel.GroupID.Value);
            }

            return String.Format(GROUPLINE_GROUPCELL, fromCellViewModel.GroupID.Value, toCellViiewModel.GroupID.Value);
        }

        // グループ先の配置タイプを指定
        private GameObject GetGroupType(EnhancerGroupType groupType)
        {
            // The default branch covers TypeConnect and any other value not named here.
            switch (groupType)
            {
                case EnhancerGroupType.TypeEins:
                    return _cellGroup1;
                case EnhancerGroupType.TypeZwei:
                    return _cellGroup2;
                default:
                    return _cellGroupConnection;
            }
        }

        // グループのDataを配置するノードの取得
        private Transform GetGroupDataNode()
        {
            return _relicEnhancersGroupNode.transform;
        }

        // 効果ビューを配置するノードの取得
        private Transform GetEffectViewNode()
        {
            return _effectViewPartsNode.transform;
        }

        // 全てのNode Objectを消去する
        private void ClearALL()
        {
            // Only objects under each slot are destroyed, so the named slots stay in place for the
            // next rebuild's Find calls.
            var groupNodeListChild = _relicEnhancersGroupNode.GetChildren();
            foreach (var groupRoots in groupNodeListChild)
            {
                groupRoots.DestroyChildren();
            }
        }

        /// <summary>
        /// 開放中効果一覧ボタン
        /// </summary>
        public void OnClickOpenEffectListButton()
        {
            // Gets the effect-list popup transition from PopupController and passes it to
            // TransitionController to display it.
            var popup = PopupController.Instance.GetTransition<SubPageOpenEffectViewListTransition>();
            TransitionController.Instance.Transition(popup);
        }
    }
}
