/*
 * Category plate for the arena screen. Bind binds the sub-information plate that the node factory
 * provides and redraws it whenever the model reports a parameter change. It also wires the my-page
 * button to transition to my page. Callers update the stamina recovery text separately through
 * UpdateTimeRecoveryText.
 */
using System;
using UI.Scripts.PageTransitions.Mypage;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// カテゴリプレートのアリーナ画面用View
    /// </summary>
    class CategoryPlateArenaView : MonoBehaviour
    {
        [SerializeField]
        private Button _mypageButton;

        [SerializeField]
        private NodeFactory _subInformationPlateANode;

        [SerializeField]
        private Text _timeRecoveryText;

        private const string RECOVERY_TIME_FORMAT = "{0:D2}:{1:D2}";

        /// <summary>
        /// Subscriptions last as long as this object, so calling Bind twice doubles both the
        /// redraws and the transitions.
        /// </summary>
        public void Bind(SubInformationPlateAModel subInformationPlateAModel)
        {
            SubInformationPlateAView view = _subInformationPlateANode.Instance.GetComponent<SubInformationPlateAView>();
            view.Bind(subInformationPlateAModel);
            subInformationPlateAModel
                .OnChangeParameter()
                .Subscribe(_ =>
                {
                    view.UpdateView(subInformationPlateAModel);
                })
                .AddTo(this);

            OnClickMypageButton()
                .Subscribe(_ =>
                {
                    SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<MypageTransition>();
                })
                .AddTo(this);
        }

        public IObservable<Unit> OnClickMypageButton()
        {
            return _mypageButton.OnClickAsObservable();
        }

        /// <summary>
        /// スタミナ回復時間表記の更新
        /// <param name="timeSpan">スタミナの回復にかかる時間</param>
        /// </summary>
        public void UpdateTimeRecoveryText(TimeSpan timeSpan)
        {
            // Only minutes and seconds are shown, so hours are dropped. For example, 3 min 7 s
            // shows "03:07", while 1 h 5 min 3 s shows "05:03".
            _timeRecoveryText.text = string.Format(RECOVERY_TIME_FORMAT, timeSpan.Minutes, timeSpan.Seconds);
        }
    }
}
