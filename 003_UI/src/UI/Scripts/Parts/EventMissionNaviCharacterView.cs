/*
 * Drives the event mission navigation character. It loads the standing image once, and it plays a
 * random voice with a matching face when the screen is shown and when a reward is received. Bind
 * replaces the reward subscriptions, maps each transition voice type to an inspector list, and
 * stores the view model in a reactive property. OnEnable subscribes to that property, so it picks
 * a list by the view model's transition type and plays from it. PlayRandomVoiceAndChangeExpression
 * loads the face sheet and the voice together, shows the cut-out face and plays the clip.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Missions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Mission;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// イベントミッション：ナビゲーションキャラクタービュー
    /// </summary>
    public class EventMissionNaviCharacterView : MonoBehaviour
    {
        [SerializeField, Tooltip("未受取の報酬がある時の遷移時のボイス一覧")]
        List<VoiceAndFaceData> _onTransitionReceivableVoices;
        [SerializeField, Tooltip("未受取の報酬が無い時の遷移時のボイス一覧")]
        List<VoiceAndFaceData> _onTransitionNotReceivableVoices;
        [SerializeField, Tooltip("全てのミッションをクリアした状態の遷移時のボイス一覧")]
        List<VoiceAndFaceData> _onTransitionAllClearVoices;
        [SerializeField, Tooltip("報酬受け取り時のボイス一覧")]
        List<VoiceAndFaceData> _onReceiveVoices;

        [SerializeField, Header("ミッションナビキャラのビュー")]
        Image _naviCharacterStandingImage;
        [SerializeField, Header("ミッションナビキャラのビュー")]
        Image _naviCharacterFaceImage;

        readonly IReactiveProperty<IEventMissionListViewModel> _viewModel = new ReactiveProperty<IEventMissionListViewModel>();
        /// <summary>
        /// Maps each transition voice type to the inspector list of voice and face pairs that is
        /// played for it.
        /// </summary>
        IDictionary<OnTransitionVoiceType, List<VoiceAndFaceData>> _voiceAndFaceData;
        /// <summary>
        /// Subscriptions owned by the current Bind; they are disposed on the next Bind and on
        /// destroy.
        /// </summary>
        CompositeDisposable _subscriptions;
        /// <summary>
        /// Transition-voice subscription, alive from OnEnable until OnDisable.
        /// </summary>
        IDisposable _transitionSubscription;

        public void Bind(IEventMissionListViewModel viewModel)
        {
            _subscriptions?.Dispose();
            _subscriptions = new CompositeDisposable();
            _viewModel.Value = viewModel;
            var naviCharaViewModel = viewModel.EventNaviCharaViewModel;

            _voiceAndFaceData = new Dictionary<OnTransitionVoiceType, List<VoiceAndFaceData>>
            {
                {OnTransitionVoiceType.Receivable, _onTransitionReceivableVoices},
                {OnTransitionVoiceType.NotReceivable,  _onTransitionNotReceivableVoices},
                {OnTransitionVoiceType.CompleteDailyAndWeekly,  _onTransitionAllClearVoices}
            };

            // Where skips the load when a standing sprite is already set; First ends the chain
            // after the first sprite.
            Observable.Return(_naviCharacterStandingImage)
                .Where(image => image.sprite == null)
                .SelectMany(image =>
                    NaviCharaLoader.LoadEventStandingImage(naviCharaViewModel.EventType, naviCharaViewModel.NaviCharaImageID)
                        .Do(sprite =>
                        {
                            image.sprite = sprite;
                        })
                        .Do(_ =>
                        {
                            image.gameObject.SetActive(true);
                        })
                )
                .First()
                .Subscribe(_ => { }, Debug.LogException)
                .AddTo(_subscriptions);

            // Each successful receive plays a random entry from _onReceiveVoices.
            viewModel.OnSuccessReceiveAsObservable()
                .SelectMany(_ => PlayRandomVoiceAndChangeExpression(viewModel.EventNaviCharaViewModel, _onReceiveVoices))
                .Subscribe(_ => { }, Debug.LogException)
                .AddTo(_subscriptions);
        }

        void OnEnable()
        {
            // Plays a transition voice for the current view model and for each later Bind. The
            // lookup uses the dictionary built in Bind. The subscription is disposed in
            // OnDisable.
            _transitionSubscription?.Dispose();
            // An error is logged and ends this subscription until the next OnEnable.
            _transitionSubscription = _viewModel
                .Where(viewModel => viewModel != null)
                .SelectMany(viewModel =>
                    PlayRandomVoiceAndChangeExpression(viewModel.EventNaviCharaViewModel,
                        _voiceAndFaceData[viewModel.EventNaviCharaViewModel.OnTransitionVoiceType]))
                .Subscribe(_ => { }, Debug.LogException);
        }

        void OnDisable()
        {
            _transitionSubscription?.Dispose();
            _transitionSubscription = null;
        }

        /// <summary>
        /// ボイスと表情を変更する
        /// </summary>
        /// <param name="voiceAndFaceDataList">アクティブの表情とボイスの一覧</param>
        /// <returns></returns>
        IObservable<Unit> PlayRandomVoiceAndChangeExpression(IEventMissionNaviCharaViewModel viewModel, IList<VoiceAndFaceData> voiceAndFaceDataList)
        {
            // An empty list completes at once with a single Unit, so the caller's SelectMany still
            // receives a value.
            if (voiceAndFaceDataList.Count <= 0) return Observable.ReturnUnit();

            // Random.Range with int arguments excludes the upper bound, so a list of 3 gives
            // indexes 0 to 2; the one chosen pair sets both face and voice.
            var voiceAndFaceData = voiceAndFaceDataList[UnityEngine.Random.Range(0, voiceAndFaceDataList.Count)];
            // CombineLatest emits once both the face sprite and the voice clip have arrived, and
            // First then completes the sequence.
            return Observable.CombineLatest(
                NaviCharaLoader.LoadEventFaceImage(viewModel.EventType, viewModel.NaviCharaImageID)
                    .Select(texture => NaviCharaLoader.CutCharacterFace(texture, voiceAndFaceData.FaceID))
                    .Do(sprite =>
                    {
                        _naviCharacterFaceImage.sprite = sprite;
                        _naviCharacterFaceImage.gameObject.SetActive(true);
                    }),
                NaviCharaLoader.LoadVoice(viewModel.NaviCharaImageID, voiceAndFaceData.VoiceID)
                    .Do(audioClip => SoundPlayer.Instance.PlayVoice(audioClip)),
                (_val1, _val2) => Unit.Default
            ).First();
        }

        void OnDestroy()
        {
            // Disposes the image and receive subscriptions; OnDisable handles the transition
            // subscription.
            _subscriptions?.Dispose();
        }

        /// <summary>
        /// 遷移時のボイスと表情のデータ構造
        /// ボイスと表情を紐づけるため
        /// </summary>
        [Serializable]
        protected class VoiceAndFaceData
        {
            [SerializeField, Tooltip("ボイスオーディオクリップ")]
            public int VoiceID;
            [SerializeField, Tooltip("表情ID")]
            public int FaceID;
        }
    }
}
