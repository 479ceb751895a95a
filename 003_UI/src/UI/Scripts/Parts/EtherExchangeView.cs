/*
 * Lets the player step an ether exchange count up and down and shows the outcome. Bind stores the
 * view model in a reactive property, and Start subscribes to it so that Initialize runs for each
 * non-null value. Initialize fills in the thumbnail, name and owned count, and works out how many
 * exchanges the owned ether covers. It then subscribes to the count and to the two slide buttons.
 * Each count change is passed to the view model's UpdateExchangeCount and redrawn in the count and
 * after-exchange texts, and the count wraps between zero and the maximum.
 */
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// エーテル交換
    /// </summary>
    public class EtherExchangeView : MonoBehaviour
    {
        [SerializeField, Header("エーテル画像")]
        NodeFactory _etherImageNode;
        [SerializeField, Header("エーテル名")]
        Text _etherNameText;
        [SerializeField, Header("所持数テキスト")]
        Text _haveEther;
        [SerializeField, Header("交換後所数テキスト0")]
        Text _haveEtherAfterWhite;
        [SerializeField, Header("交換後所持数テキスト1")]
        Text _haveEtherAfterYellow;
        [SerializeField, Header("交換数テキスト:0の時")]
        Text _exchengeCount_Red;
        [SerializeField, Header("交換数テキスト")]
        Text _exchengeCount;
        [SerializeField, Header("固定テキスト")]
        GameObject _etherShortage;
        [SerializeField, Header("スライドボタン：退")]
        Button _previousButton;
        [SerializeField, Header("スライドボタン：進")]
        Button _nextButton;

        /// <summary>
        /// Holds the bound view model; Start reacts to each new non-null value.
        /// </summary>
        readonly ReactiveProperty<IEtherExchangeViewModel> _viewModel = new ReactiveProperty<IEtherExchangeViewModel>();
        /// <summary>
        /// Holds the count and button subscriptions of the current view model so that Initialize
        /// can drop them together.
        /// </summary>
        readonly CompositeDisposable _bindDisposables = new CompositeDisposable();
        /// <summary>
        /// Current exchange count, kept in the range 0 to _overlimitCount - 1 by the two step
        /// methods.
        /// </summary>
        ReactiveProperty<int> _exchangeCount = new ReactiveProperty<int>(0);
        Image _etherImage;
        /// <summary>
        /// Modulus for the wrap-around, one more than the largest count the owned ether covers.
        /// </summary>
        int _overlimitCount;

        public void Bind(IEtherExchangeViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// 初期化部分
        /// </summary>
        /// <param name="viewModel"></param>
        void Initialize(IEtherExchangeViewModel viewModel)
        {
            // Clear disposes the previous view model's subscriptions and leaves the container
            // usable for the new ones.
            _bindDisposables.Clear();
            // The reset comes before subscribing, so the first call the subscription receives on
            // subscribe carries 0.
            _exchangeCount.Value = 0;
            _etherImageNode.Instance.GetComponent<CommonItemThumbnail>().Bind(viewModel.CommonItemThumbnailViewModel);
            _etherNameText.text = viewModel.EtherName;
            _haveEther.text = viewModel.HavingEtherNumber.ToString();

            // Integer division: owning 10 with 3 needed per exchange gives 3 exchanges.
            var maxCount = viewModel.HavingEtherNumber / viewModel.NeededEtherNumber;
            _overlimitCount = MaxSlideCount(maxCount);

            SubscribeExchengeCount(viewModel);
            SubscribeButton(viewModel);
        }

        /// <summary>
        /// ボタンを押した時の処理
        /// </summary>
        /// <param name="viewModel"></param>
        void SubscribeButton(IEtherExchangeViewModel viewModel)
        {
            // TakeUntil stops both button streams once the view model's cancel stream emits.
            _previousButton.OnClickAsObservable()
               .TakeUntil(viewModel.ClickCancelButtton)
               .Subscribe(_ => _exchangeCount.Value = PreviousExchangeCountProperty())
               .AddTo(_bindDisposables);

            _nextButton.OnClickAsObservable()
               .TakeUntil(viewModel.ClickCancelButtton)
               .Subscribe(_ => _exchangeCount.Value = NextExchangeCountProperty())
               .AddTo(_bindDisposables);
        }

        /// <summary>
        /// 交換数が変化した時の処理
        /// </summary>
        /// <param name="viewModel"></param>
        void SubscribeExchengeCount(IEtherExchangeViewModel viewModel)
        {
            _exchangeCount.Subscribe(x =>
            {
                viewModel.UpdateExchangeCount(x);
                // A nonzero count goes to the normal text and zero goes to the red text; the other
                // text is emptied.
                _exchengeCount.text = x != 0 ? x.ToString() : string.Empty;
                _exchengeCount_Red.text = x == 0 ? x.ToString() : string.Empty;
                // UI反映
                SetExchangeCount(viewModel);
                SetHaveEtherAfter(viewModel);
            })
               .AddTo(_bindDisposables);
        }

        /// <summary>
        /// 引いた時のスライドサイズ
        /// </summary>
        /// <param name="maxCount"></param>
        /// <returns></returns>
        static int MaxSlideCount(int maxCount)
        {
            //　　0　　1　　2　　3　　4 でマイナスになった時に最大に行くように
            return maxCount + 1;
        }

        /// <summary>
        /// 次の交換数取得
        /// </summary>
        /// <returns></returns>
        int NextExchangeCountProperty()
        {
            // With a maximum of 3 the modulus is 4, so stepping up from 3 gives 0; with a maximum
            // of 0 the count stays at 0.
            return (_exchangeCount.Value + 1) % _overlimitCount;
        }

        /// <summary>
        /// 戻った時の交換数取得
        /// </summary>
        /// <returns></returns>
        int PreviousExchangeCountProperty()
        {
            // Adding the modulus keeps the dividend non-negative: from 0 with modulus 4, (0 - 1 +
            // 4) % 4 gives 3.
            return (_exchangeCount.Value - 1 + _overlimitCount) % _overlimitCount;
        }

        /// <summary>
        /// 増減によるUI変化
        /// </summary>
        /// <param name="viewModel"></param>
        void SetExchangeCount(IEtherExchangeViewModel viewModel)
        {
            // Depends only on the owned and needed amounts, not on the count: owning less than one
            // exchange needs shows the shortage text and locks both buttons.
            var isActive = viewModel.HavingEtherNumber < viewModel.NeededEtherNumber;
            _etherShortage.SetActive(isActive);
            _nextButton.interactable = !isActive;
            _previousButton.interactable = !isActive;
        }

        /// <summary>
        /// UIの色変更
        /// </summary>
        /// <param name="viewModel"></param>
        void SetHaveEtherAfter(IEtherExchangeViewModel viewModel)
        {
            // Amount left after the exchange, for example 10 - 3 × 2 = 4.
            var haveEther = viewModel.HavingEtherNumber - viewModel.NeededEtherNumber * _exchangeCount.Value;

            var activeText = _haveEtherAfterYellow;
            var disActiveText = _haveEtherAfterWhite;
            // The white text is used when nothing would be spent, as with a count of 0, and the
            // yellow text otherwise; only one of the two stays active.
            if (haveEther == viewModel.HavingEtherNumber)
            {
                activeText = _haveEtherAfterWhite;
                disActiveText = _haveEtherAfterYellow;
            }

            activeText.text = haveEther.ToString();
            activeText.gameObject.SetActive(true);
            disActiveText.gameObject.SetActive(false);
        }

        void Start()
        {
            // Initialize runs on every non-null Bind, so a rebind resets the count to zero and
            // replaces the earlier subscriptions with new ones.
            _bindDisposables.AddTo(this);
            _viewModel
               .Where(x => x != null)
               .Subscribe(Initialize)
               .AddTo(this);
        }
    }
}
