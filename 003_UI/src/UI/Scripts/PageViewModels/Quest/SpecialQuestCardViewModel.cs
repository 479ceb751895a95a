/*
 * Backs a special quest card by mirroring the quest battle's open conditions into reactive
 * properties for the open state, the challenge-limit state and the start and expire countdowns.
 * Card taps go to an error popup, to the AP shortage transition or to the supplied observer. The
 * constructor subscribes to the quest group's condition feed. Each new condition replaces
 * _nowCondition, is pushed into the quest battle and may restart the one-second countdown.
 * OnClickCard reads _nowCondition and the current AP model, so its outcome follows the latest
 * condition received.
 */
using System;
using Program.Scripts.Domains.Base;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.Quest.QuestBattle;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Quest;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Quest
{
    /// <summary>
    /// 個別の特別クエスト
    /// </summary>
    public class SpecialQuestCardViewModel: ISpecialQuestCardViewModel
    {
        public SpecialQuestCardViewModel(
           global::Program.Scripts.Domains.Quest.Quest quest,
           IObserver<global::Program.Scripts.Domains.Quest.Quest> updateQuest)
        {
            Quest = quest;
            _questBattle = Quest.GetQuestBattle();

            // Starts from the battle's own conditions so that OnClickCard has something to check
            // even before any feed value arrives.
            _nowCondition = _questBattle.Conditions;
            _updateQuest = updateQuest;

            // A null group ID has no condition feed, so no subscription is made and IsOpen,
            // ReachedLimitCount and both times keep their initial false or zero values.
            if (_questBattle.QuestGroupId == null) 
            {
                return;
            }
            // Null conditions from the feed are filtered out, and each non-null one updates the
            // state in the order shown.
            QuestCondition.Instance[_questBattle.QuestGroupId]
                .Where(x => x != null)
                .Subscribe(condition =>
            {
                _nowCondition = condition;
                _questBattle.UpdateConditions(_nowCondition);
                _isOpen.Value = condition.CanChallange();

                // This is written only when a challenge limit exists; otherwise the flag keeps its
                // previous value.
                if (condition.HasChallangeLimit)
                {
                    _reachedLimitCount.Value = !condition.ChallengeLimit.CanChallenge;
                }

                if (!condition.HasOpenTimeLimit)
                {
                    return;
                }

                // An always-closed window shows zero time until start and an always-open window
                // shows zero time until expiry; otherwise the condition's remaining times are
                // copied.
                _remainStartTime.Value = condition.OpenTimeLimit.IsAlwayClose ? new TimeSpan() : condition.OpenTimeLimit.NextStartRemainTime;
                _remainExpireTime.Value = condition.OpenTimeLimit.IsAlwaysOpen ? new TimeSpan() : condition.OpenTimeLimit.EndRemainTime;
                
                if (!condition.OpenTimeLimit.NeedCountDown)
                {
                    return;
                }

                // Passes the condition's raw remaining times, not the zeroed values above, as the
                // countdown's starting points.
                CountDown(condition.OpenTimeLimit.NextStartRemainTime, condition.OpenTimeLimit.EndRemainTime);
            });
        }
        
        public global::Program.Scripts.Domains.Quest.Quest Quest { get; private set; }

        private const int QUEST_ERROR_POPUP_ID_37 = 37;
        private const int QUEST_ERROR_POPUP_ID_28 = 28;

        /// <summary>
        /// Falls back to None when there is no open time limit, and with None OnClickReleaseButton
        /// returns without doing anything.
        /// </summary>
        public Program.Scripts.Domains.Item.QuestOpenItem.KeyType KeyType => HasLimitedTime ? _questBattle.Conditions.OpenTimeLimit.KeyType : Program.Scripts.Domains.Item.QuestOpenItem.KeyType.None;
        public bool HasLimitedTime => _questBattle.Conditions.HasOpenTimeLimit;
        
        /// <summary>
        /// Both flags are false whenever the quest has no open time limit.
        /// </summary>
        public bool IsAlwaysOpen => HasLimitedTime && _questBattle.Conditions.OpenTimeLimit.IsAlwaysOpen;
        public bool IsAlwaysClose => HasLimitedTime && _questBattle.Conditions.OpenTimeLimit.IsAlwayClose;
        public IReadOnlyReactiveProperty<TimeSpan> RemainExpireTime => _remainExpireTime;
        public IReadOnlyReactiveProperty<bool> IsOpen => _isOpen;

        public IReadOnlyReactiveProperty<bool> ReachedLimitCount => _reachedLimitCount;
        public IReadOnlyReactiveProperty<TimeSpan> RemainStartTime => _remainStartTime;
        public bool HasLimitedCount => _questBattle.Conditions.HasChallangeLimit;

        private readonly ReactiveProperty<bool> _isOpen = new ReactiveProperty<bool>(false);
        private readonly ReactiveProperty<bool> _reachedLimitCount = new ReactiveProperty<bool>(false);
        private readonly ReactiveProperty<TimeSpan> _remainExpireTime = new ReactiveProperty<TimeSpan>();
        private readonly ReactiveProperty<TimeSpan> _remainStartTime = new ReactiveProperty<TimeSpan>();
        private readonly QuestBattle _questBattle;
        private readonly IObserver<global::Program.Scripts.Domains.Quest.Quest> _updateQuest;
        private Conditions _nowCondition;
        /// <summary>
        /// Holds the subscription of the running countdown; it is replaced on each restart and
        /// disposed once the expiry time passes.
        /// </summary>
        private IDisposable _changeOpenTimer;
        
        public void OnClickReleaseButton()
        {
            if (KeyType == Program.Scripts.Domains.Item.QuestOpenItem.KeyType.None)
            {
                return;
            }
            
            var transition = PopupController.Instance.GetTransition<NotChallengeQuestTransition>();
            // Binds the quest group ID and the key type into the transition before it is shown.
            transition.Bind(_questBattle.QuestGroupId, KeyType);
            TransitionController.Instance.Transition<NotChallengeQuestTransition>(transition);
        }

        public void OnClickCard()
        {
            // A tap goes on only when the quest is open or its challenge limit has been reached.
            if (!_isOpen.Value && !_reachedLimitCount.Value)
            {
                return;
            }
            
            SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE1);

            // The checks run in this order: a cost above the maximum AP, then a condition that
            // cannot be challenged, then a cost above the current AP. Example: with a cost of 30,
            // a maximum AP of 100 and a current AP of 20, the first check passes and, if the
            // condition allows a challenge, the AP shortage transition opens.
            if (Quest.ConsumeApAmount > ConsumablePointData.Instance.ApModel.Value.MaxAP)
            {
                // スタミナ量が上限値を超えていたらエラー
                PopupController.Instance.ObservableCommonPopupSelectButton(QUEST_ERROR_POPUP_ID_37)
                    .Subscribe(type =>
                    {
                        // Closes the popup whichever button was chosen.
                        PopupController.Instance.CloseStartAsCoroutine();
                    });
            }
            else if (!_nowCondition.CanChallange())
            {
                // 挑戦できないなら開放インセントで開けられないエラー
                PopupController.Instance.ObservableCommonPopupSelectButton(QUEST_ERROR_POPUP_ID_28)
                    .Subscribe(type =>
                    {
                        PopupController.Instance.CloseStartAsCoroutine();
                    });
            }
            else if (Quest.ConsumeApAmount > ConsumablePointData.Instance.ApModel.Value.AP)
            {
                // スタミナ不足
                var transition = PopupController.Instance.GetTransition<ApShortageTransition>();
                transition.Bind(Quest.ConsumeApAmount);
                TransitionController.Instance.Transition<ApShortageTransition>(transition);
            }
            else
            {
                // Only when every check passes is the quest handed to the observer's owner; the
                // card itself starts nothing.
                _updateQuest.OnNext(Quest);
            }
        }

        private void CountDown(TimeSpan startRemainTime, TimeSpan endRemainTime)
        {
            // Elapsed time is summed tick by tick from wall-clock deltas rather than measured from
            // a fixed start time.
            var beforeFrameDateTime = DateTime.Now;
            var elapsedTime = new TimeSpan();
            
            _changeOpenTimer?.Dispose();
            // Timer(1s) fires once and completes, and Repeat subscribes again, so the handler runs
            // about once a second.
            _changeOpenTimer = Observable.Timer(TimeSpan.FromSeconds(1)).Repeat().Subscribe(_ =>
            {
                var deltaTime = DateTime.Now - beforeFrameDateTime;
                // A gap of at most one second counts in full, while a longer gap counts as exactly
                // one second. Example: ticks 0.98s apart add 0.98s, but a 40s gap adds only 1s.
                if (Math.Abs(deltaTime.TotalSeconds) <= 1d)
                {
                    elapsedTime += deltaTime;    
                }
                else
                {
                    // バックグラウンドからの復帰時と判断
                    elapsedTime += new TimeSpan(0,0,1);
                }
                beforeFrameDateTime = DateTime.Now;
                
                // With a startRemainTime of 10s, after three one-second ticks RemainStartTime
                // shows 7s; the values keep falling below zero if ticks go on.
                _remainStartTime.Value = startRemainTime - elapsedTime;
                _remainExpireTime.Value = endRemainTime - elapsedTime;
                if (_remainExpireTime.Value.TotalSeconds < 0)
                {
                    if (_remainExpireTime.Value.TotalSeconds < 0)
                    {
                        // Once the expiry time drops below zero the open flag is inverted and the
                        // timer stops, so this happens at most once per countdown.
                        _isOpen.Value = !_isOpen.Value;
                        _changeOpenTimer.Dispose();
                    }
                }
            });
        }
    }
}
