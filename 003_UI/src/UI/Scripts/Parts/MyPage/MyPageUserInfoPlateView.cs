/*
 * Drives the my-page user plate. Bind stores the view model in a ReactiveProperty, and the
 * subscription made in Start runs Initialize for each distinct non-null value, so Bind may come
 * before or after Start. Initialize connects the thumbnail button to OnClickPlate and fills the
 * icon, name, rank and rank gauge from the game-user stream. It then hands AP and BP to two
 * matching paths that show current and max values, show a countdown only while the value is below
 * max, and refresh that countdown from a separate recovery-time stream. Every subscription is tied
 * to this component through AddTo.
 */
using System;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.MyPage;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace UI.Scripts.Parts.MyPage
{
    public class MyPageUserInfoPlateView : MonoBehaviour
    {
        /// <summary>
        /// Minutes and seconds, each padded to two digits: 125 seconds renders as 02:05.
        /// </summary>
        private const string RECOVERY_COUNTDOWN_TEXT_FORMAT = "{0:D2}:{1:D2}";
        /// <summary>
        /// Pads values under 10 with a leading zero, so 7 shows as 07; larger values such as 150
        /// print in full.
        /// </summary>
        private const string CURRENT_FORMAT = "{0:D2}";

        [SerializeField] private Image _userIconUp;
        [SerializeField] private Text _userNameText;
        [SerializeField] private Text _userRankText;
        [SerializeField] private Image _userRankGauge;
        [SerializeField] private Text _currentAPText;
        [SerializeField] private Text _maxAPText;
        [SerializeField] private Text _chargeTimeAPText;
        [SerializeField] private GameObject _chargeTimeAPTextObject;
        [SerializeField] private Text _currentBPText;
        [SerializeField] private Text _maxBPText;
        [SerializeField] private Text _chargeTimeBPText;
        [SerializeField] private GameObject _chargeTimeBPTextObject;
        [SerializeField] private Button _userThumbnailButton;

        /// <summary>
        /// When false, the matching SetRecoveryTime…Display method returns early and leaves the
        /// countdown's visibility as it was.
        /// </summary>
        private bool _displayOnRecoveryTimeApTextFlag = true;
        private bool _displayOnRecoveryTimeBpTextFlag = true;

        private readonly ReactiveProperty<IMyPageUserInfoPlateViewModel> _viewModel =
            new ReactiveProperty<IMyPageUserInfoPlateViewModel>();

        private Sprite _characterIcon;

        public void Bind(IMyPageUserInfoPlateViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        private void Initialize(IMyPageUserInfoPlateViewModel viewModel)
        {
            _userThumbnailButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickPlate();
            }).AddTo(this);

            viewModel.GameUser.Subscribe(
                gameUserData =>
                {
                    // The thumbnail loads asynchronously, so the image is only set and shown once
                    // the sprite arrives.
                    UserThumbnailCommonLoader.Load(gameUserData.Icon).Subscribe(sprite =>
                    {
                        _userIconUp.sprite = sprite;
                        _userIconUp.gameObject.SetActive(true);
                    }).AddTo(this);

                    // Falls back to the name in the standard user data when the top-level Name is
                    // null.
                    _userNameText.text = gameUserData.Name ?? gameUserData.StandardUserData.UserBasicInformation.Name;
                    _userRankText.text = gameUserData.Rank.ToString();
                    // At max level the gauge is forced full by passing 1/1 instead of the
                    // experience figures.
                    if (gameUserData.Rank == gameUserData.MaxLevel)
                    {
                        UpdateRankGauge(1, 1);
                    }
                    else
                    {
                        UpdateRankGauge(gameUserData.Exp, gameUserData.NeedExpAll);
                    }
                }).AddTo(this);

            SetAPModel(viewModel);
            SetBPModel(viewModel);
        }

        private void SetAPModel(IMyPageUserInfoPlateViewModel viewModel)
        {
            viewModel.ApModelAsObservable.Subscribe(apModel =>
            {
                // A full model emission sets the texts, the countdown visibility and the
                // countdown; the second stream below only refreshes the countdown text.
                UpdateCurrentApText((int)apModel.AP, (int)apModel.MaxAP);
                SetRecoveryTimeApTextDisplay((int)apModel.AP, (int)apModel.MaxAP);
                UpdateRecoveryTimeText(_chargeTimeAPText, (int)apModel.RecoverySeconds);
            }).AddTo(this);
            viewModel.OnUpdateAPRecoveryTimeAsObservale.Subscribe(recoverySeconds =>
            {
                UpdateRecoveryTimeText(_chargeTimeAPText, recoverySeconds);
            }).AddTo(this);
        }

        private void UpdateCurrentApText(int currentAp, int maxAp)
        {
            _currentAPText.text = string.Format(CURRENT_FORMAT, currentAp);
            _maxAPText.text = string.Format(CURRENT_FORMAT, maxAp);
        }

        /// <summary>
        /// TimeSpan.Minutes holds only the minutes component, so hours are dropped: 3725 seconds (1
        /// h 2 min 5 s) renders as 02:05.
        /// </summary>
        private void UpdateRecoveryTimeText(Text chargeTimeText, int recoveryTime)
        {
            TimeSpan ts = TimeSpan.FromSeconds(recoveryTime);
            chargeTimeText.text = string.Format(RECOVERY_COUNTDOWN_TEXT_FORMAT, ts.Minutes, ts.Seconds);
        }

        private void SetRecoveryTimeApTextDisplay(int currentAp, int maxAp)
        {
            if (!_displayOnRecoveryTimeApTextFlag)
            {
                return;
            }

            // The countdown shows only while below max: 45/50 shows it, while 50/50 hides both the
            // text and its container object.
            if (currentAp < maxAp)
            {
                _chargeTimeAPText.gameObject.SetActive(true);
                _chargeTimeAPTextObject.SetActive(true);
            }
            else
            {
                _chargeTimeAPText.gameObject.SetActive(false);
                _chargeTimeAPTextObject.SetActive(false);
            }
        }

        private void SetBPModel(IMyPageUserInfoPlateViewModel viewModel)
        {
            viewModel.BpModelAsObservable.Subscribe(bpModel =>
            {
                UpdateCurrentBpText((int)bpModel.BP, (int)bpModel.MaxBP);
                SetRecoveryTimeBpTextDisplay((int)bpModel.BP, (int)bpModel.MaxBP);
                UpdateRecoveryTimeText(_chargeTimeBPText, (int)bpModel.RecoverySeconds);
            }).AddTo(this);
            viewModel.OnUpdateBPRecoveryTimeAsObservale.Subscribe(recoverySeconds =>
            {
                UpdateRecoveryTimeText(_chargeTimeBPText, recoverySeconds);
            }).AddTo(this);
        }

        private void UpdateCurrentBpText(int currentBp, int maxBp)
        {
            _currentBPText.text = string.Format(CURRENT_FORMAT, currentBp);
            _maxBPText.text = string.Format(CURRENT_FORMAT, maxBp);
        }

        private void SetRecoveryTimeBpTextDisplay(int currentBp, int maxBp)
        {
            if (!_displayOnRecoveryTimeBpTextFlag)
            {
                return;
            }

            if (currentBp < maxBp)
            {
                _chargeTimeBPText.gameObject.SetActive(true);
                _chargeTimeBPTextObject.SetActive(true);
            }
            else
            {
                _chargeTimeBPText.gameObject.SetActive(false);
                _chargeTimeBPTextObject.SetActive(false);
            }
        }

        /// <summary>
        /// Gives the fill ratio for Image.fillAmount, and a zero on either side returns 0, which
        /// also avoids dividing by zero. Example: 30 of 120 gives 0.25.
        /// </summary>
        private static float GetRankGauge(int currentRankPoint, int nextRankPoint)
        {
            if (currentRankPoint == 0 || nextRankPoint == 0)
            {
                return 0.0f;
            }

            return (float)currentRankPoint / nextRankPoint;
        }

        private void UpdateRankGauge(int currentRankPoint, int nextRankPoint)
        {
            _userRankGauge.fillAmount = GetRankGauge(currentRankPoint, nextRankPoint);
        }


        // Start is called before the first frame update
        private void Start()
        {
            // ReactiveProperty replays its current value on subscribe, so a Bind made before Start
            // is still picked up here.
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }
    }
}
