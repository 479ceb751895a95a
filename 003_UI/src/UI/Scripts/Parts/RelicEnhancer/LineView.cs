using System;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.UIEnum;
using UI.Scripts.Common;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts.RelicEnhancer
{
    public class LineView : MonoBehaviour
    {
        /// <summary>
        /// ラインの元画像
        /// </summary>
        [SerializeField, Header("使用するベースライン")] private GameObject _lineBasePartsNode;
        
        /// <summary>
        /// ラインの変化を呼び出す
        /// </summary>
        [SerializeField, Header("使用するライン")] private GameObject _lineOnPartsNode;

        /// <summary>
        /// These names are played on the Animator found on this GameObject and must match that
        /// controller's states.
        /// </summary>
        private const string ANIMATION_INVOKED = "CellLine_Invoked";
        private const string ANIMATION_UNINVOKED = "CellLine_Uninvoked";
        private const string ANIMATION_CHANGE_TO_UNINVOKED = "CellLine_ChangeToUninvoked";
        private const string ANIMATION_WHEN_INVOCATING = "CellLine_WhenInvocating";
       
        
        Animator _animator;
        private Vector3 _fromCellPosition;
        private Vector3 _toCellPosition;

        private Interfaces.RelicEnhancers.ILineViewModel _lineViewModel;
        private Interfaces.RelicEnhancers.ILineGroupViewModel _lineGroupViewModel;

        public void Bind(ILineGroupViewModel viewModel, Vector3 fromCellPoint, Vector3 toCellPoint)
        {
            // The Animator is taken from the line object itself; the two subscriptions below are
            // disposed with this component through AddTo(this).
            _animator = GetComponent<Animator>();
            _lineGroupViewModel = viewModel;
            _fromCellPosition = fromCellPoint;
            _toCellPosition = toCellPoint;
            
            viewModel.FromCellViewModel.OpenCellLineObservable.Subscribe(cellViewModel =>
                {
                    CheckOpendCondition(cellViewModel,viewModel);
                })
                .AddTo(this);
            
            viewModel.ToCellViewModel.OpenCellLineObservable.Subscribe(cellViewModel =>
                {
                    CheckOpendCondition(cellViewModel,viewModel);
                })
                .AddTo(this);
            
            //初期化
            InitGroupView();
        }

        /// <summary>
        /// マス同士がつながっていて二つともが発動している時
        /// 開以外がつながっているときのライン
        /// </summary>
        public void InitGroupView()
        {
            InitGroupLineScale();
            InitLineState(_lineGroupViewModel);
            
        }

        /// <summary>
        /// 両端の点から距離をはかり適切な長さに変える
        /// </summary>
        private void InitGroupLineScale()
        {
            var distance = TwoPointDistance(_fromCellPosition, _toCellPosition);
            gameObject.transform.localScale = new Vector3(distance, 1, 1);
        }
        
        /// <summary>
        /// ラインの初期化
        /// </summary>
        /// <param name="viewModel"></param>
        public void Bind(ILineViewModel viewModel, Vector3 fromCellPoint, Vector3 toCellPoint)
        {
            _animator = GetComponent<Animator>();
            _lineViewModel = viewModel;
            _fromCellPosition = fromCellPoint;
            _toCellPosition = toCellPoint;
            
            viewModel.FromCellViewModel.OpenCellLineObservable.Subscribe(cellViewModel =>
                {
                    CheckOpendCondition(cellViewModel,viewModel);
                })
                .AddTo(this);
            
            viewModel.ToCellViewModel.OpenCellLineObservable.Subscribe(cellViewModel =>
                {
                    CheckOpendCondition(cellViewModel,viewModel);
                })
                .AddTo(this);
            
            //初期化
            InitView();
        }

        /// <summary>
        /// ラインの開始の向きと、他のラインが開く理由の特定
        /// </summary>
        /// <param name="targetCellViewModel"></param>
        /// <param name="lineViewModel"></param>
        private void CheckOpendCondition(ICellViewModel targetCellViewModel,ILineViewModel lineViewModel)
        {
            // The pair is the end that did not emit: it starts as the To cell and becomes the From
            // cell when the To cell emitted. Interface == compares references, which decides which
            // end emitted.
            var pairCellViewModel = lineViewModel.ToCellViewModel;
            if (lineViewModel.ToCellViewModel == targetCellViewModel)
            {
                pairCellViewModel = lineViewModel.FromCellViewModel;
            }

            // Example: for a line between cells 2 and 5, an emission from cell 2 finds pair 5 > 2
            // and rotates, while an emission from cell 5 finds pair 2 and does not. Rotate is
            // relative, so each such emission turns the line a further 180 degrees.
            if (pairCellViewModel.CellPositionNumber > targetCellViewModel.CellPositionNumber)
            {
                RiversAnimation();
            }

            // Both ends must be Disabled for the invoking animation; every other pair of
            // conditions leads to the uninvoked change.
            if (targetCellViewModel.Condition == EnhancerConditionCellType.Disabled &&
                pairCellViewModel.Condition == EnhancerConditionCellType.Disabled)
            {
                ChangeInvokedAnimationObservable(pairCellViewModel);
            }
            else
            {
                ChangeUnivokedAnimationObservable(pairCellViewModel);
            }
        }


        /// <summary>
        /// ラインの初期化
        /// </summary>
        private void InitView()
        {
            InitLineScale();
            InitLineState(_lineViewModel);

        }

        /// <summary>
        /// グループ化していない時のライン
        /// </summary>
        private void InitLineState(ILineViewModel viewModel)
        {
            // Only two cases start an animation: both ends Disabled plays the invoked clip;
            // otherwise, either end Ready plays the uninvoked clip. Pairs such as Opend with
            // Missing play nothing and leave the Animator in its current state.
            EnhancerConditionCellType fromCondition = viewModel.FromCellViewModel.Condition;
            EnhancerConditionCellType toCondition = viewModel.ToCellViewModel.Condition;
            if (fromCondition == EnhancerConditionCellType.Disabled && toCondition == EnhancerConditionCellType.Disabled)
            {
                InvokedLineAction();
            }
            else if (fromCondition == EnhancerConditionCellType.Ready ||
                     toCondition == EnhancerConditionCellType.Ready)
            {
                UninvokedLineAction();
            }
        }

        private void ChangeInvokedAnimationObservable(ICellViewModel pairCellViewModel)
        {
            // Plays the invoking state directly; the pair cell is not changed on this path.
            _animator.Play(ANIMATION_WHEN_INVOCATING);
        }

        private void ChangeUnivokedAnimationObservable(ICellViewModel pairCellViewModel)
        {
            // FromCoroutine emits when the PlayAsync coroutine completes, so ChangeReadyCondition
            // on the opposite cell runs only after that coroutine ends.
            Observable.FromCoroutine((_) => _animator.PlayAsync(ANIMATION_CHANGE_TO_UNINVOKED))
                .Subscribe(_ =>
                {
                    pairCellViewModel.ChangeReadyCondition();
                });
        }

        private void InitLineScale()
        {
            // Only the x scale changes, set to the endpoint distance; for example, endpoints (0,0)
            // and (3,4) give a scale of (5,1,1).
            var distance = TwoPointDistance(_fromCellPosition, _toCellPosition);
            gameObject.transform.localScale = new Vector3(distance, 1, 1);
        }

        /// <summary>
        /// 2点間の距離を返す
        /// </summary>
        /// <param name="fromVector"></param>
        /// <param name="toVector"></param>
        /// <returns></returns>
        private float TwoPointDistance(Vector3 fromVector, Vector3 toVector)
        {
            // Only x and y are used, so a difference in z never lengthens the line; the root is
            // taken in double and then cast back to float.
            var distance = Math.Sqrt(
                (toVector.x - fromVector.x) * (toVector.x - fromVector.x) +
                (toVector.y - fromVector.y) * (toVector.y - fromVector.y));

            return (float)distance;
        }


        private void InvokedLineAction()
        {
            _animator.Play(ANIMATION_INVOKED);
        }

        private void UninvokedLineAction()
        {
            _animator.Play(ANIMATION_UNINVOKED);
        }

        /// <summary>
        /// 起点と終点を逆転させる
        /// </summary>
        private void RiversAnimation()
        {
            // A half turn around z swaps which end the line starts from without changing its
            // length.
            transform.Rotate(new Vector3(0, 0, 180));
        }
    }
} 
