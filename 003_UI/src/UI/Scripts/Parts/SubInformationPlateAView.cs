/*
 * Shows a user's info plate: name, rank, a rank-progress gauge, two current/max point pairs and an
 * icon loaded by resource ID. Bind routes input on the plate to the model. UpdateView copies every
 * value from the model each time it is called. It restarts the icon load only when the resource ID
 * differs from the last one seen or nothing was cached yet.
 */
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts
{
    class SubInformationPlateAView : MonoBehaviour
    {
        [SerializeField] Image _userIconUp;
        [SerializeField] Text _userNameText;
        [SerializeField] Text _userRankText;
        [SerializeField] Image _userRankGauge;
        [SerializeField] Text _currentAPText;
        [SerializeField] Text _maxAPText;
        [SerializeField] Text _currentBPText;
        [SerializeField] Text _maxBPText;
        [SerializeField] InputActionEventTrigger _eventTrigger;
        Sprite _characterIcon;
        string _cachedResourceID;

        public void Bind(SubInformationPlateAModel viewAModel)
        {
            // Click and long press both lead to the same OnClickPlate call, and AddTo ties the
            // subscription to this component's lifetime.
            _eventTrigger.OnInputActionAsObservable(InputActionType.Click | InputActionType.LongPress)
                .Subscribe(_ => viewAModel.OnClickPlate())
                .AddTo(this);
        }

        public void UpdateView(SubInformationPlateAModel subInformationPlateAModel)
        {
            var iconObject = _userIconUp.gameObject;
            // The icon object and its Image component are both switched on before any values are
            // written.
            iconObject.SetActive(true);
            if (!_userIconUp.enabled)
            {
                _userIconUp.enabled = true;
            }
            UpdateAP(subInformationPlateAModel.GetUserCurrentAP(), subInformationPlateAModel.GetUserMaxAP());
            UpdateBP(subInformationPlateAModel.GetUserCurrentBP(), subInformationPlateAModel.GetUserMaxBP());
            _userNameText.text = subInformationPlateAModel.GetUserName();
            _userRankText.text = subInformationPlateAModel.GetUserRankToString();
            UpdateRankGauge(subInformationPlateAModel.GetCurrentRankPoint(), subInformationPlateAModel.GetNextRankPoint());
            // The empty check means the first call, with the cached ID still null, always starts a
            // load; it also reloads whenever the previous ID was empty.
            if (_cachedResourceID != subInformationPlateAModel.GetResourceID() || string.IsNullOrEmpty(_cachedResourceID))
            {
                StartCoroutine(ChangeUserIcon(subInformationPlateAModel.GetResourceID()));
            }
            // The ID is cached after the load starts, so the next UpdateView with the same ID
            // skips reloading the icon.
            _cachedResourceID = subInformationPlateAModel.GetResourceID();
        }

        IEnumerator ChangeUserIcon(string resourceID)
        {
            var operation = CommonUserImageLoader.LoadUserImageIcon(resourceID).ToYieldInstruction();
            
            yield return operation;
            // The sprite is assigned only after the loader's operation has finished.
            _userIconUp.GetComponent<Image>().sprite = operation.Result;
        }

        /// <summary>
        /// Returns the fill ratio for the gauge: 30 current and 120 next give 0.25. A zero in
        /// either value gives 0, which also avoids dividing by zero.
        /// </summary>
        static float GetRankGauge(int currentRankPoint, int nextRankPoint)
        {
            if (currentRankPoint == 0 || nextRankPoint == 0)
            {
                return 0.0f;
            }
            return (float) currentRankPoint / (float) nextRankPoint;
        }
        
        void UpdateAP(string currentAP, string maxAP)
        {
            _currentAPText.text = currentAP;
            _maxAPText.text = maxAP;
        }
        
        void UpdateBP(string currentBP, string maxBP)
        {
            _currentBPText.text = currentBP;
            _maxBPText.text = maxBP;
        }
        
        void UpdateRankGauge(int currentRankPoint, int nextRankPoint)
        {
            _userRankGauge.fillAmount = GetRankGauge(currentRankPoint, nextRankPoint);
        }
    }
}
