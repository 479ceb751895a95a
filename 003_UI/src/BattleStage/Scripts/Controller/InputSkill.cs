/*
 * Tracks the order in which the player reserves active skills during a battle, and feeds each
 * slot's queue position, recast turns and blocked state to its skill-button view model. The
 * constructor builds one InputSkillNotifier per slot that holds a skill. Subscribe wires a
 * button's click and tooltip streams: clicks toggle that slot in the reservation list, and each
 * change re-sends queue numbers to every notifier. Battle flow reads the head of the queue with
 * FirstSelectIndex and consumes it with PopFirstSelectIndex. NotifyTurnUpdated makes every button
 * stream re-read recast and blocking values.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.View;
using UniRx;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.PageViewModels.Battle;
using UI.Scripts.Parts.Battle;
using UI.Scripts.Sound;
using global::System;
using UI.Scripts.Settings.Sound;

namespace BattleStage.Scripts.Controller
{
    /// <summary>
    /// 入力されたスキル情報をキューのために保持するクラスです
    /// </summary>
    public class InputSkill
    {
        // アクティブスキルの情報
        private readonly Dictionary<SkillSlotIndex, ActiveSkill> _activeSkillReferences;

        // 直近でクリックされたスキル順を管理する
        // Undoもこのクラスが担当する(-1はできないが)
        private readonly List<SkillSlotIndex> _skillReserves;

        // ターン更新を通知する
        private readonly Subject<Unit> _turnUpdatedSubject;

        /// <summary>
        /// Carries a tooltip view model when some slot's tooltip is shown, or null when it is
        /// hidden; every slot wired through Subscribe feeds this one subject.
        /// </summary>
        private readonly Subject<IActiveSkillTooltipViewModel> _onUpdateSkillToShowTooltipSubject;

        /// <summary>
        /// SkillIndexとInputSkillNotifierの初期化
        /// </summary>
        /// 
        /// <param name="activeSkillMap" >スロットごとのアクティブスキル</param>
        public InputSkill(Dictionary<SkillSlotIndex, ActiveSkill> activeSkillMap)
        {
            _activeSkillReferences = activeSkillMap;
            // Only slots with a non-null skill get a notifier, so SlotEntries can lack keys that
            // _activeSkillReferences has; CreateSkillButtonParam indexes SlotEntries directly and
            // must only be given slots that hold a skill.
            SlotEntries = _activeSkillReferences
                .Where(x=>x.Value != null)
                .ToDictionary(x => x.Key, x=>new InputSkillNotifier(x.Value));

            _skillReserves = new List<SkillSlotIndex>();
            _onUpdateSkillToShowTooltipSubject = new Subject<IActiveSkillTooltipViewModel>();
            _turnUpdatedSubject = new Subject<Unit>();
        }

        public IDisposable Subscribe(
            SkillSlotIndex index,
            IObservable<Unit> onClickSkillButtonObservables, 
            IObservable<Tuple<bool, UnityEngine.Sprite>> onUpdateTooltipViewStateAsObservable)
        {
            // Both subscriptions go into one CompositeDisposable, so the caller can tear down a
            // slot's wiring with a single Dispose.
            var disposables = new CompositeDisposable();

            // スキル発動ボタンがクリックされた
            onClickSkillButtonObservables
                .Subscribe(_ =>
                {
                    // While the PvP flag is set, a click only shows a message and the reservation
                    // list stays unchanged.
                    if (BattleController.Instance.BattleMessageManager.IsPvP.Value)
                    {
                        BattleController.Instance.BattleMessageManager.Send("アリーナのバトル中はスキル予約できません");
                        return;
                    }
                    OnClickSkillButton(index);
                })
                .AddTo(disposables);

            // Item1 true means show, mapped to a newly built tooltip model using Item2 as the
            // icon; false becomes null, which subscribers read as hide.
            onUpdateTooltipViewStateAsObservable
                .Select(tuple => tuple.Item1 ? CreateSkillTooltipParam(index, tuple.Item2) : null)
                .Subscribe(_onUpdateSkillToShowTooltipSubject)
                .AddTo(disposables);
            return disposables;
        }

        /// <summary>
        /// スロットに対応したスキルボタンが押された
        /// </summary>
        /// <param name="value">スロット</param>
        public void OnClickSkillButton(SkillSlotIndex value)
        {
            //スキル予約のリストに一致したら外す
            if (_skillReserves.Exists(s => s == value))
            {
                // Clicking a queued slot removes it, with its own sound, and renumbers the rest;
                // for example, with queue [B, A, C], clicking A leaves [B, C] and C's number drops
                // from 3 to 2.
                SoundPlayer.Instance.PlayCommonSound(CommonSoundType.SpecialSE14);
                _skillReserves.Remove(value);
                NotifyReservedNumber();
                return;
            }

            SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            // New slots go on the end, so queue order is click order, and the check above keeps a
            // slot from appearing twice.
            _skillReserves.Add(value);
            NotifyReservedNumber();
        }

        /// <summary>
        /// スキル予約状態をクリアします
        /// </summary>
        public void Reset()
        {
            _skillReserves.Clear();
            // Notifying after Clear sets every button back to the not-reserved number.
            NotifyReservedNumber();
        }

        public void NotifyTurnUpdated()
        {
            // Drives the Select steps in the streams built by CreateSkillButtonParam, which then
            // re-read recast turns and blocking state.
            _turnUpdatedSubject.OnNext(Unit.Default);
        }

        public bool HasReservedActiveskill => _skillReserves.Count > 0;

        public SkillSlotIndex FirstSelectIndex()
        {
            if (HasReservedActiveskill)
            {
                var selectActiveSkillIndex = _skillReserves.First();
                return selectActiveSkillIndex;
            }

            // None stands for an empty queue; PopFirstSelectIndex relies on it not being in the
            // list.
            return SkillSlotIndex.None;
        }

        private Dictionary<SkillSlotIndex, InputSkillNotifier> SlotEntries { get; set; }

        private void NotifyReservedNumber()
        {
            foreach (var entry in SlotEntries)
            {
                // IndexOf gives -1 for a slot not in the queue, so +1 yields 0 for unreserved
                // slots and 1-based positions for queued ones; the second slot in the queue gets 2
                // before the cast.
                var headIndex = _skillReserves.IndexOf(entry.Key) + 1;
                entry.Value.NotifyReservedNumber((ActiveSkillButtonView.ReservedNumber) headIndex);
            }
        }

        public IObservable<IActiveSkillTooltipViewModel> OnUpdateSkillToShowTooltipAsObservable()
        {
            return _onUpdateSkillToShowTooltipSubject;
        }

        /// <summary>
        /// 選択予約された最初の要素を取り出す
        /// </summary>
        public void PopFirstSelectIndex()
        {
            var firstSelectIndex = FirstSelectIndex();
            // On an empty queue FirstSelectIndex returns None, Remove returns false, and no
            // notification is sent.
            if (_skillReserves.Remove(firstSelectIndex))
            {
                NotifyReservedNumber();
            }
        }

        public IActiveSkillButtonViewModel CreateSkillButtonParam(BattleUnit unit, SkillSlotIndex index)
        {
            var selectSkillInfo = SlotEntries[index];
            // The recast count merges the notifier's stream, which starts at 0, with a fresh read
            // of the slot's RecastTurnNum on each turn update.
            var mergeRecastTurnObservable = _turnUpdatedSubject
                    .Select(x => _activeSkillReferences[index].RecastTurnNum)
                    .Merge(selectSkillInfo.RecastTurn);

            // The blocked state merges a read on each turn update with the unit's own change
            // stream, drops repeats, and then inverts the value so that true means blocked.
            var activeSkillState = _turnUpdatedSubject
                    .Select(x => unit.Character.Status.SelectActiveSkillState.HasNoBlockingEffects)
                    .Merge(unit.UpdateSelectActiveSkillAsObservable()) // 他要素によるブロックの更新に対応
                    .DistinctUntilChanged()
                    .Select(x => !x);

            return new ActiveSkillButtonViewModel(
                    unit.ResourceID,
                    index,
                    selectSkillInfo.ReservedNumber,
                    mergeRecastTurnObservable,
                    selectSkillInfo.UsableState, 
                    activeSkillState);
        }

        private IActiveSkillTooltipViewModel CreateSkillTooltipParam(SkillSlotIndex index, global::UnityEngine.Sprite skillIcon)
        {
            var activeSkill = _activeSkillReferences[index].Skill;
            // The skill's ID selects its list data, which supplies the name, element, recast turns
            // and text.
            var skillListData = BattleController.Instance.SkillDataDictionary[activeSkill.ID];
            return new ActiveSkillTooltipViewModel(skillIcon, skillListData.Name, skillListData.Element, skillListData.RecastTurn, skillListData.Text);
        }
    }

    /// <summary>
    /// Per-slot reactive state that InputSkill pushes into and that one button view model reads.
    /// </summary>
    public class InputSkillNotifier
    {
        public InputSkillNotifier(ActiveSkill activeSkillReferences)
        {
            ReservedNumber = new ReactiveProperty<ActiveSkillButtonView.ReservedNumber>();
            // StartWith(0) gives each subscriber a 0 at once, before the skill's own recast stream
            // emits anything.
            RecastTurn = activeSkillReferences.RecastTurnAsObservable.StartWith(0);
            // Buttons start usable and unsealed.
            UsableState = new ReactiveProperty<bool>(true);
            SealedState = new ReactiveProperty<bool>(false);

            ResourceID = GetResourceID(activeSkillReferences);
        }

        public ReactiveProperty<ActiveSkillButtonView.ReservedNumber> ReservedNumber { get; private set; }
        public IObservable<int> RecastTurn { get; private set; }

        public string ResourceID { get; private set; }
        public ReactiveProperty<bool> UsableState { get; private set; }
        public ReactiveProperty<bool> SealedState { get; private set; }

        private string GetResourceID(ActiveSkill activeSkill)
        {
            var skillListData = BattleController.Instance.SkillDataDictionary[activeSkill.ID];
            // When the lookup yields null, the slot gets an empty icon ID.
            if (skillListData == null)
            {
                return string.Empty;
            }
            return skillListData.IconResourceID;
        }

        public void NotifyReservedNumber(ActiveSkillButtonView.ReservedNumber reservedNumber)
        {
            ReservedNumber.Value = reservedNumber;
        }
    }
}
