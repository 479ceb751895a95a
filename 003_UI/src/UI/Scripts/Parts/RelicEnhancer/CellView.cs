/*
 * Displays one cell of the relic enhancer grid. It shows the stat icon for its cell type, plays an
 * Animator state for its condition, grays out any cell that is not opened, and passes taps and
 * selection to the cell view model. Bind caches the Animator, wires subscriptions tied to this
 * object's lifetime, then applies the initial condition, stat node and gray-out. When the view
 * model reports a condition change for this same cell, selection and emphasis are reset and a
 * transition state plays. After the transition finishes the view model is told to open or ready
 * its line, and InitCondition re-applies the resting state.
 */
using DG.Tweening;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.RelicEnhancer
{
    /// <summary>
    /// セルビュー
    /// </summary>
    public class CellView : MonoBehaviour
    {
        #region Animation

        /// <summary>
        /// These are Animator state names and must match the states in the controller on this
        /// GameObject.
        /// </summary>
        private const string ANIMATION_START = "Cell_StartCell";
        private const string ANIMATION_LOCK = "Cell_LockCell";
        private const string ANIMATION_IMPOSSIBLE = "Cell_NormalCell_Impossible";
        private const string ANIMATION_CHANGE_TO_UNIVOKED = "Cell_NormalCell_ChangeToUninvoked";
        private const string ANIMATION_NORMAL_UNINVOKED = "Cell_NormalCell_Uninvoked";
        private const string ANIMATION_WHENINVOCATING = "Cell_NormalCell_WhenInvocating";
        private const string ANIMATION_INBOKED = "Cell_NormalCell_Invoked";

        #endregion

        #region SerializeField Fields

        [SerializeField, Header("通常ステータスセル")]
        [Tooltip("攻撃力")]
        private GameObject _attackCellNode;

        [SerializeField]
        [Tooltip("防御力")]
        private GameObject _defenceCellNode;

        [SerializeField]
        [Tooltip("素早さ")]
        private GameObject _agilityCellNode;

        [SerializeField]
        [Tooltip("最大HP")]
        private GameObject _maxHpCellNode;

        [SerializeField]
        [Tooltip("クリティカル率")]
        private GameObject _criticalRateCellNode;

        [SerializeField]
        [Tooltip("防御ブロック率力")]
        private GameObject _blockRateCellNode;

        [SerializeField]
        [Tooltip("クリティカルダメージ")]
        private GameObject _criticalDamageCellNode;

        [SerializeField]
        [Tooltip("突発攻撃率")]
        private GameObject _outbreakRateNode;

        [SerializeField]
        [Tooltip("追加攻撃率")]
        private GameObject _additionalRateNode;

        [SerializeField]
        [Tooltip("反撃率")]
        private GameObject _counterRateNode;

        [SerializeField]
        [Tooltip("弱体化耐性")]
        private GameObject _weakResistNode;

        [SerializeField]
        [Tooltip("弱体化成功率")]
        private GameObject _weakeningRateNode;

        [SerializeField]
        [Tooltip("OAゲージ上昇量")]
        private GameObject _oaGageRisingNode;

        [SerializeField]
        [Tooltip("最大AP")]
        private GameObject _maxAPNode;

        [SerializeField]
        [Tooltip("OAレベル")]
        private GameObject _oaLevelNode;

        [SerializeField, Header("強調")] private GameObject _emphasisNode;

        [SerializeField, Header("選択状態")] private GameObject _selectNode;

        [SerializeField, Header("グレイアウト")] private GrayOuter _maskGrayOuter;

        [SerializeField, Header("TouchOnTrigger")]
        private InputActionEventTrigger _inputActionEventTrigger;

        #endregion

        #region Private Fields

        /// <summary>
        /// Set by Bind; every private method reads it, so none may run before Bind.
        /// </summary>
        private ICellViewModel _cellViewModel;

        /// <summary>
        /// Unity Animator
        /// </summary>
        private Animator _animator;

        #endregion

        #region Public Functions

        /// <summary>
        /// cellViewModelをバインドする
        /// </summary>
        public void Bind(ICellViewModel cellViewModel)
        {
            // The Animator is taken from this same GameObject; the Play calls below depend on it
            // being there.
            _animator = gameObject.GetComponent<Animator>();
            _cellViewModel = cellViewModel;

            // Each tap on the trigger is forwarded to the view model's OnClickEvent.
            _inputActionEventTrigger.OnInputActionAsObservable(10).Subscribe(_ => cellViewModel.OnClickEvent())
                .AddTo(this);

            cellViewModel.SelectedObservable
                .Subscribe(selected =>
                {
                    Debug.Log(selected);
                    _selectNode.SetActive(selected);
                })
                .AddTo(this);

            // The stream emits a cell view model; anything other than this cell's own instance,
            // compared by reference, is ignored.
            var conditionCellViewModelObservable = cellViewModel.CellChangeConditionObservable
                .Where(getCellViewModel => getCellViewModel == _cellViewModel);
            // CellStateを監視して状態遷移をする
            conditionCellViewModelObservable
                .Subscribe(getCellViewModel =>
                {
                    ChangeCondition();
                    GrayOpenCheck();
                })
                .AddTo(this);

            // InitStatus runs after InitCondition, so Start and Lock cells end on their own state
            // rather than the condition state.
            InitCondition();
            InitStatus();
            GrayOpenCheck();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// 遷移後のAnimationの再生とNodeのアクティブステートを変える
        /// </summary>
        private void InitCondition()
        {
            // Emphasis and Ready share the uninvoked state; any other condition leaves the current
            // state playing.
            switch (_cellViewModel.Condition)
            {
                case EnhancerConditionCellType.Emphasis:
                    _animator.Play(ANIMATION_NORMAL_UNINVOKED);
                    break;
                case EnhancerConditionCellType.Disabled:
                    _animator.Play(ANIMATION_IMPOSSIBLE);
                    break;
                case EnhancerConditionCellType.Opend:
                    _animator.Play(ANIMATION_INBOKED);
                    break;
                case EnhancerConditionCellType.Ready:
                    _animator.Play(ANIMATION_NORMAL_UNINVOKED);
                    break;
            }

            // Clearing selection here means a finished transition also deselects the cell.
            _selectNode.SetActive(false);
            _emphasisNode.SetActive(_cellViewModel.EmphasisFlag);
        }

        /// <summary>
        /// Stateが変わったらAnimationを再生する
        /// </summary>
        private void ChangeCondition()
        {
            _selectNode.SetActive(false);
            _emphasisNode.SetActive(_cellViewModel.EmphasisFlag);
            // Only Opend and Ready have transition animations; other conditions just refresh
            // selection, emphasis and gray-out.
            switch (_cellViewModel.Condition)
            {
                case EnhancerConditionCellType.Opend:
                    OpenAnimationObservable();
                    break;
                case EnhancerConditionCellType.Ready:
                    ChangeUnivokedAnimationObservable();
                    break;
            }
        }

        private void GrayOpenCheck()
        {
            // Every condition other than Opend is drawn grayed out.
            _maskGrayOuter.SetGrayOutMode(EnhancerConditionCellType.Opend != _cellViewModel.Condition);
        }

        /// <summary>
        /// セルタイプの状態に応じて画像といろいろ決める
        /// </summary>
        private void InitStatus()
        {
            var type = _cellViewModel.CellType;
            // At most one node is active, the one matching the type; Start and Lock match none and
            // instead play their own state below.
            _attackCellNode.SetActive(EnhancerCellType.Attack == type);
            _defenceCellNode.SetActive(EnhancerCellType.Deffence == type);
            _agilityCellNode.SetActive(EnhancerCellType.Agility == type);
            _maxHpCellNode.SetActive(EnhancerCellType.MaxHp == type);
            _criticalRateCellNode.SetActive(EnhancerCellType.CriticalRate == type);
            _blockRateCellNode.SetActive(EnhancerCellType.BlockRate == type);
            _criticalDamageCellNode.SetActive(EnhancerCellType.CriticalDamage == type);
            _outbreakRateNode.SetActive(EnhancerCellType.OutbreakRate == type);
            _additionalRateNode.SetActive(EnhancerCellType.AdditionalRate == type);
            _counterRateNode.SetActive(EnhancerCellType.CounterRate == type);
            _weakResistNode.SetActive(EnhancerCellType.WeakResist == type);
            _weakeningRateNode.SetActive(EnhancerCellType.WeakeningRate == type);
            _oaGageRisingNode.SetActive(EnhancerCellType.OaGageRising == type);
            _maxAPNode.SetActive(EnhancerCellType.MaxAP == type);
            _oaLevelNode.SetActive(EnhancerCellType.OaLevel == type);

            switch (type)
            {
                case EnhancerCellType.Start:
                    _animator.Play(ANIMATION_START);
                    break;
                case EnhancerCellType.Lock:
                    _animator.Play(ANIMATION_LOCK);
                    break;
            }
        }

        /// <summary>
        /// 開くときのAnimation
        /// </summary>
        private void OpenAnimationObservable()
        {
            // Start and Lock cells skip the transition, so OpenLineSubject is not called for them.
            if (_cellViewModel.CellType == EnhancerCellType.Start || _cellViewModel.CellType == EnhancerCellType.Lock)
                return;

            // OpenLineSubject runs only after the invocating state finishes; InitCondition then
            // plays the resting state for the current condition.
            Observable.FromCoroutine(_ => _animator.PlayAsync(ANIMATION_WHENINVOCATING))
                .Subscribe(_ =>
                {
                    _cellViewModel.OpenLineSubject();
                    InitCondition();
                })
                .AddTo(this);
        }

        /// <summary>
        /// 未発動状態へ変わるときのAnimation
        /// </summary>
        private void ChangeUnivokedAnimationObservable()
        {
            if (_cellViewModel.CellType == EnhancerCellType.Start || _cellViewModel.CellType == EnhancerCellType.Lock)
                return;

            // Same sequence as opening, but ReadyLineSubject follows the change-to-uninvoked
            // state.
            Observable.FromCoroutine(_ => _animator.PlayAsync(ANIMATION_CHANGE_TO_UNIVOKED))
                .Subscribe(_ =>
                {
                    _cellViewModel.ReadyLineSubject();
                    InitCondition();
                })
                .AddTo(this);
        }

        #endregion
    }
}
