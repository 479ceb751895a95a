/*
 * Builds and drives the battle screen's input UI: per-character skill selection state (InputSkill)
 * with its skill button groups, a status box over each unit, the oracle assist gauge button and
 * the status detail windows, and it forwards updates from battle logic to them. Initialize must
 * run first, AllCreateUnitStatus must run before any status box query, and CreateSkillButton must
 * run before ResetActiveSkillGroup. CreateSkillButton works in a fixed order: InputSkills from the
 * party model, then one button group view per battle unit, then subscriptions tying clicks,
 * deaths, revivals and slot swaps to those views. Subscriptions live in three scopes: the
 * component's own lifetime, _disposable for skill-group animations, and _subscriptions for
 * status-box handlers that get rebuilt.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using UnityEngine;
using UniRx;
using BattleStage.Scripts.Domain.BattleUnit;
using Vexe.Runtime.Extensions;
using System.Collections;
using BattleStage.Scripts.Domain.Models;

namespace BattleStage.Scripts.Controller
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    /// <summary>
    /// Calls reach the scene views only through _UIRootobj, so nothing here works until Initialize
    /// has stored it.
    /// </summary>
    public class InputController : MonoBehaviour
    {
        /// <summary>
        /// スキル選択入力状態
        /// </summary>
        Dictionary<CharacterUnit, InputSkill> _inputSkills;


        /// <summary>
        /// UIルートオブジェクト
        /// </summary>
        UI.Scripts.Page.BattleUiView _UIRootobj;

        #region インスペクター
        /// <summary>
        /// Instantiated once per call of CreateOracleAssistButton under the node the UI root
        /// provides.
        /// </summary>
        [SerializeField]
        [Header("バトルスキルUIボタン")]
        GameObject _battleUISkillButtonPrefab;

        [SerializeField]
        [Header("オラクルアシストUIボタン")]
        GameObject _battleOracleAssistButtonGroupPrefab;

        #endregion インスペクター

        /// <summary>
        /// Supplies the player battle units, slot count and slot-swap streams that the skill groups
        /// and status boxes are built from.
        /// </summary>
        private PartyController _playerPartyController;

        /// <summary>
        /// Source of the enemy slots for status boxes and the opponent detail window.
        /// </summary>
        private PartyController _enemyPartyController;

        private UI.Scripts.Parts.Battle.OracleAssistButtonGroupView _oracleAssistButton;

        /// <summary>
        /// バトルマンごとのステータスUIマップ
        /// </summary>
        private Dictionary<BattleUnit, UI.Scripts.Parts.BattleUnitStatus> _battleUnitStatusMap;

        /// <summary>
        /// One button group view per player battle unit, filled by CreateView and used by the show
        /// and hide animations; ResetActiveSkillGroup destroys every view and empties the map
        /// before rebuilding.
        /// </summary>
        private Dictionary<BattleUnit, UI.Scripts.Parts.Battle.ActiveSkillButtonGroupView> _battleActiveSkillGroups;

        /// <summary>
        /// Holds the gauge value that UpdateOracleAssistButtonGauge writes and the bound button
        /// view displays.
        /// </summary>
        private UI.Scripts.PageViewModels.Battle.OracleAssistButtonGroupViewModel _oaButtonGroupViewModel;

        /// <summary>
        /// Replaced by a new instance on every CreateNotification, so ResetActiveSkillGroup can
        /// dispose the death, revival and swap subscriptions without touching other ones.
        /// </summary>
        private CompositeDisposable _disposable;

        /// <summary>
        /// Cleared at the start of AllCreateUnitStatus and EnemyCreateUnitStatus, which disposes
        /// the previous status-box click handlers before new ones are added.
        /// </summary>
        private readonly CompositeDisposable _subscriptions = new CompositeDisposable();

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(UI.Scripts.Page.BattleUiView UIRootobj, PartyController playerPartyController, PartyController enemyPartyController)
        {
            // Only this method assigns these fields; the methods below read them without null
            // checks, except where noted.
            _UIRootobj = UIRootobj;

            //スキルセット作成
            _inputSkills = new Dictionary<CharacterUnit, InputSkill>();
            _playerPartyController = playerPartyController;
            _enemyPartyController = enemyPartyController;

            // The dictionaries start empty here and are filled by CreateSkillButton.
            _battleActiveSkillGroups = new Dictionary<BattleUnit, UI.Scripts.Parts.Battle.ActiveSkillButtonGroupView>();
        }

        /// <summary>
        /// オラクルアシストボタンがリザーブ済みかどうか
        /// </summary>
        public bool OracleAssistButtonIsReserved => _oracleAssistButton != null && _oracleAssistButton.IsReserved;

        /// <summary>
        /// バトルマンに応じたInputSkillの取得
        /// </summary>
        /// <param name="operatorUnit"></param>
        /// <returns></returns>
        InputSkill GetInputSkillByBattleUnit(CharacterUnit operatorUnit)
        {
            // Before Initialize the map does not exist, so every lookup answers null instead of
            // throwing.
            if (_inputSkills == null)
            {
                return null;
            }
            // A unit that CreateViewModel never registered also yields null.
            return _inputSkills.ContainsKey(operatorUnit) ? _inputSkills[operatorUnit] : null;
        }

        /// <summary>
        /// スキルを予約しているかどうか
        /// </summary>
        /// <returns></returns>
        public bool HasReservedActiveskill(CharacterUnit operatorUnit)
        {
            // False when the unit has no InputSkill, so callers need no registration check.
            var inputSkill = GetInputSkillByBattleUnit(operatorUnit);
            return inputSkill != null && inputSkill.HasReservedActiveskill;
        }

        /// <summary>
        /// 最初に選択したスキル
        /// </summary>
        /// <returns></returns>
        public SkillSlotIndex FirstSelectIndex(CharacterUnit operatorUnit)
        {
            // No null guard here: the unit must have an InputSkill, otherwise this call throws.
            var inputSkill = GetInputSkillByBattleUnit(operatorUnit);
            return inputSkill.FirstSelectIndex();
        }

        /// <summary>
        /// スキルの後始末
        /// </summary>
        public void SkillCleanup(CharacterUnit operatorUnit)
        {
            var inputSkill = GetInputSkillByBattleUnit(operatorUnit);
            {
                // Does nothing for an unregistered unit.
                inputSkill?.PopFirstSelectIndex();
            }
        }

        /// <summary>
        /// スキルCT更新、時間をストップしている間には行わないでください
        /// </summary>
        public void UpdateRecastTurns()
        {
            if (_inputSkills == null)
            {
                return;
            }

            // Every registered InputSkill gets the turn notification, including those of units not
            // currently deployed.
            _inputSkills.Values.Foreach(x => x.NotifyTurnUpdated());
        }

        /// <summary>
        /// HPゲージ更新
        /// </summary>
        public IObservable<Unit> UpdateHpGauge(BattleUnit battleUnit, float HPRate)
        {
            // Null when the unit has no status box, for example a player slot skipped as not
            // existing in AllCreateUnitStatus.
            var statusUI = GetUnitStatus(battleUnit);
            if (statusUI == null)
            {
                // An empty stream completes at once, so a caller waiting on the animation is not
                // blocked.
                return Observable.Empty<Unit>();
            }

            // Deferred so the animation starts only when the caller subscribes, not when this
            // method returns.
            return Observable.Defer(() => statusUI.PlayHpGaugeAnimation(battleUnit, HPRate));
        }

        /// <summary>
        /// バトルユニットステータスUIを返します。
        /// 見つからなかったらnull。
        /// </summary>
        /// <param name="battleUnit"></param>
        /// <returns></returns>
        UI.Scripts.Parts.BattleUnitStatus GetUnitStatus(BattleUnit battleUnit)
        {
            // Throws if AllCreateUnitStatus has not yet created the map.
            if (_battleUnitStatusMap.TryGetValue(battleUnit, out UI.Scripts.Parts.BattleUnitStatus statusUI))
            {
                return statusUI;
            }

            return null;
        }

        /// <summary>
        /// ステータスゲージを常時表示にする
        /// </summary>
        public void ResetStatusGaugeVisibility(BattleUnit battleUnit)
        {
            var statusUI = GetUnitStatus(battleUnit);
            if (statusUI != null)
            {
                // Restores full opacity before showing, undoing any value set by
                // SetStatusGaugeOpacity.
                statusUI.MaxOpacity = 1;
                statusUI.Show();
            }
        }

        /// <summary>
        /// ステータスゲージの不透明度を設定
        /// </summary>
        public void SetStatusGaugeOpacity(BattleUnit battleUnit, float opacity)
        {
            var statusUI = GetUnitStatus(battleUnit);
            if (statusUI != null)
            {
                // Only the opacity cap changes; the box's shown or hidden state is left as it is.
                statusUI.MaxOpacity = opacity;
            }
        }

        /// <summary>
        /// オラクルアシストボタンを作る
        /// </summary>
        public void CreateOracleAssistButton()
        {
            // シーンにオラクルアシストボタンを作る
            var battleOracleAssistNode = _UIRootobj.GetBattleOracleAssistButtonGroupPartsNode();
            // The third argument false keeps the prefab's local layout under the new parent
            // instead of its world position.
            var oracleAssistButtonGroup = UnityEngine.Object.Instantiate(_battleOracleAssistButtonGroupPrefab, battleOracleAssistNode.transform, false);
            _oracleAssistButton = oracleAssistButtonGroup.GetComponent<UI.Scripts.Parts.Battle.OracleAssistButtonGroupView>();
            // The view model is given the player party's oracle assist activation stream, and the
            // view is bound to this model.
            _oaButtonGroupViewModel = new UI.Scripts.PageViewModels.Battle.OracleAssistButtonGroupViewModel(
                _playerPartyController.OracleAssistSlot.ActivateOracleAssistAsObservable()
            );
            _oracleAssistButton.Bind(_oaButtonGroupViewModel);
        }

        /// <summary>
        /// オラクルアシストボタンのゲージを更新する
        /// </summary>
        /// <param name="quantity"></param>
        public IObservable<Unit> UpdateOracleAssistButtonGauge(float quantity)
        {
            // The quantity is on a 0 to 100 scale; for example 50 becomes 0.5.
            var normalized = quantity / 100f * 1f;
            // The gauge never goes down through this path: with a current value of 0.7, a quantity
            // of 50 (0.5) yields an empty stream, while a quantity of 0 always resets the gauge.
            if (quantity != 0 && _oaButtonGroupViewModel.OracleAssistGauge.Value > normalized)
            {
                return Observable.Empty<Unit>();
            }

            // The value is written only when the returned stream is subscribed, so callers control
            // when the gauge moves.
            return Observable.ReturnUnit()
                .Do(_ =>
                {
                    _oaButtonGroupViewModel.OracleAssistGauge.Value = normalized;
                    Debug.LogFormat("オラクルアシスト: {0} (normalized = {1})", quantity, normalized);
                });
        }

        /// <summary>
        /// 一時停止ボタンを作る
        /// </summary>
        public void CreateBattlePauseButton()
        {
            _UIRootobj.CreateBattlePauseButton();
        }

        /// <summary>
        /// ヘッダーUIを作る
        /// </summary>
        public void CreateBattleHeaderUiBase()
        {
            _UIRootobj.CreateBattleHeaderUiBase();
        }

        /// <summary>
        /// ターンテキスト表示を作る
        /// </summary>
        public void CreateBattleTurnText()
        {
            _UIRootobj.CreateBattleTurnText();
        }

        /// <summary>
        /// スキルボタンを作る
        /// </summary>
        public void CreateSkillButton()
        {
            // The order matters: CreateView looks up _inputSkills filled by CreateViewModel, and
            // CreateNotification looks up _battleActiveSkillGroups filled by CreateView.
            CreateViewModel();
            CreateView();
            CreateNotification();
        }

        /// <summary>
        /// アクティブ状態の変更とリセットを行います
        /// ・フォーメーション変更時に行います
        /// ・リジェネ発動時に行います
        /// </summary>
        public void ResetActiveSkillGroup()
        {
            // Reads the party from the model root, not from _playerPartyController.
            var playerParty = ModelRoot.Instance.PlayerParty;
            var activeUnits = playerParty.ActiveUnits.ToList();
            var prepareUnits = playerParty.NonDeployedUnits.ToList();
            // アクティブユニットが5未満だったら処理終了
            if (activeUnits.Count < 5)
            {
                // With fewer than five active units the existing groups are kept unchanged.
                return;
            }
            // Each view's game object is destroyed before the map is cleared; otherwise the old
            // buttons would stay in the scene.
            _battleActiveSkillGroups.Values.Foreach(x => x.gameObject.Destroy());
            _battleActiveSkillGroups.Clear();
            _inputSkills.Clear();
            // Disposing drops the death, revival and swap subscriptions tied to the destroyed
            // views; the rebuild then creates a new _disposable. CreateSkillButton must have run
            // before, or _disposable is null.
            _disposable.Dispose();
            CreateSkillButton();
        }

        private void CreateViewModel()
        {
            var party = ModelRoot.Instance.PlayerParty;
            // Covers every character in the party, deployed or not, so CreateView can look up any
            // battle unit's character.
            foreach (var characterUnit in party.GetAllUnits())
            {
                var skillSet = characterUnit.CharacterSkills;
                var skillMap = new Dictionary<SkillSlotIndex, ActiveSkill>
                {
                    { SkillSlotIndex.Skill1, skillSet.ActiveSkill1 },
                    { SkillSlotIndex.Skill2, skillSet.ActiveSkill2 }
                };
                // The indexer overwrites, so calling this again replaces a character's InputSkill
                // instead of throwing on a duplicate key.
                _inputSkills[characterUnit] = new InputSkill(skillMap);
            }
        }

        private void CreateView()
        {
            foreach (var battleUnit in _playerPartyController.GetBattleUnits())
            {
                var skillSet = battleUnit.Character.CharacterSkills;
                // アクティブスキルUI作成用のViewModelを生成
                UI.Scripts.Interfaces.Battle.IActiveSkillButtonViewModel skillButton1 = null;
                // A missing skill leaves its slot's view model null, which is passed on unchanged
                // to the group view model.
                if (skillSet.ActiveSkill1 != null)
                {
                    skillButton1 = _inputSkills[battleUnit.Character]
                        .CreateSkillButtonParam(battleUnit, SkillSlotIndex.Skill1);
                }
                UI.Scripts.Interfaces.Battle.IActiveSkillButtonViewModel skillButton2 = null;
                if (skillSet.ActiveSkill2 != null)
                {
                    skillButton2 = _inputSkills[battleUnit.Character]
                        .CreateSkillButtonParam(battleUnit, SkillSlotIndex.Skill2);
                }

                // The returned order places groups consistently even when the party has fewer than
                // five members.
                var skillOrder = AdjustSkillButtonGroupOrder(battleUnit);

                // アクティブスキルUI作成
                var viewModel = new UI.Scripts.PageViewModels.Battle.ActiveSkillButtonGroupViewModel(
                    battleUnit.ResourceID, skillOrder, skillButton1, skillButton2
                );
                // The UI root creates the view; its returned component is stored for later
                // animations and subscriptions.
                _battleActiveSkillGroups[battleUnit] = _UIRootobj.CreateSkillButton(viewModel);
            }
        }

        /// <summary>
        /// スキルボタングループの順番を調整します
        /// 予約ユニットが存在する場合にそれぞれのスキルグループラッパーの順番を同じものにします
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        private int AdjustSkillButtonGroupOrder(BattleUnit unit)
        {
            // Returns the member index unchanged for five or more members; otherwise the groups
            // are shifted toward the end. For example with 3 members, index 0 gives 5 + 0 - 3 = 2
            // and index 2 gives 4.
            var unitIndex = unit.MemberIndex;
            var memberNum = _playerPartyController.MemberNum;
            if (memberNum >= 5)
            {
                return (int)unitIndex;
            }
            return 5 + (int)unitIndex - memberNum;
        }

        private void CreateNotification()
        {
            foreach (var battleUnit in _playerPartyController.GetBattleUnits())
            {
                // Both lookups throw if CreateViewModel or CreateView skipped this unit, which is
                // why CreateSkillButton orders them.
                var inputSkill = _inputSkills[battleUnit.Character];
                var skillGroup = _battleActiveSkillGroups[battleUnit];
                // ビューモデルのイベントをビューのイベントに伝播
                // スキルの選択状態更新イベント
                inputSkill.Subscribe(
                    SkillSlotIndex.Skill1,
                    // スキル1ボタン反応イベント
                    skillGroup.OnClickReserveButtonSkill1(),
                    skillGroup.OnUpdateTooltipViewStateSkill1()
                ).AddTo(this);
                inputSkill.Subscribe(
                    SkillSlotIndex.Skill2,
                    // スキル2ボタン反応イベント
                    skillGroup.OnClickReserveButtonSkill2(),
                    skillGroup.OnUpdateTooltipViewStateSkill2()
                ).AddTo(this);
            }

            // スキルグループの格納をまとめるDisposableを毎回作ることで再生成時にスキルグループだけ再登録を防ぐ
            _disposable = new CompositeDisposable();
            // Each unit's stream passes only false values, maps them to the unit, and is throttled
            // per unit before the merge, so repeated values for one unit within two seconds
            // produce a single hide, while different units are not throttled against each other.
            _playerPartyController.GetBattleUnits().Select(unit =>
                unit.ApplyUiDeadStateObservable
                    .Where(x => !x)
                    .Select(_ => unit)
                    .ThrottleFirst(TimeSpan.FromSeconds(2))
            )
                .Merge()
                .Subscribe(deadUnit =>
                {
                    // The unit's skill selection is reset before its group is hidden.
                    _inputSkills[deadUnit.Character].Reset();
                    StartCoroutine(PlayHideSkillGroupAnimation(deadUnit));
                })
                .AddTo(_disposable);
            // スキルグループの表示アニメーションは死亡状態の解除を監視
            _playerPartyController.GetBattleUnits().Select(unit =>
                    unit.ChangeExists
                        .Where(x => x)
                        .Select(_ => unit))
                .Merge()
                .Subscribe(resurrectionUnit =>
                {
                    // Runs for any unit whose existence flag becomes true; reserve units are
                    // skipped inside the coroutine.
                    StartCoroutine(PlayShowSkillGroupAnimation(resurrectionUnit));
                })
                .AddTo(_disposable);
            // Watches at most the first five slots: with 7 members the range is 0 to 4, with 3
            // members it is 0 to 2.
            Enumerable.Range(0, (_playerPartyController.MemberNum > 5) ? 5 : _playerPartyController.MemberNum)
                .Select((x) => _playerPartyController.ChangeBattleUnit(x).Pairwise())
                .Merge()
                .Subscribe((pair) =>
                {
                    StartCoroutine(PlayShowSkillGroupAnimation(pair));
                })
                .AddTo(_disposable);
            // Ties the composite to the component as well, so it is disposed when the component is
            // destroyed even if no reset happens.
            _disposable.AddTo(this);
            // スキルツールチップ表示処理
            _UIRootobj.GetActiveSkillTooltip().Bind(
                Observable.Merge(
                    _inputSkills.Select(x => x.Value.OnUpdateSkillToShowTooltipAsObservable())
                )
            );
        }

        /// <summary>
        /// アクティブ状態のスキルグループアニメーションを再生
        /// ・ユニットの再生成時に再生
        /// </summary>
        private IEnumerator PlayShowSkillGroupAnimation(Pair<BattleUnit> pair)
        {
            // Both units must have groups in the map, or this throws when the coroutine starts.
            var previousSkillGroup = _battleActiveSkillGroups[pair.Previous];
            var currentSkillGroup = _battleActiveSkillGroups[pair.Current];
            // The new group is shown using the parent object of the previous unit's group.
            yield return currentSkillGroup.Show(previousSkillGroup.transform.parent.gameObject);
        }

        /// <summary>
        /// アクティブ状態のスキルグループアニメーションを再生
        /// ・ユニット死亡から復活時に再生
        /// ・リザーブ含め死亡から復活時
        /// </summary>
        private IEnumerator PlayShowSkillGroupAnimation(BattleUnit resurrectionUnit)
        {
            // Reserve units get no show animation.
            if (resurrectionUnit.IsReserve)
            {
                yield break;
            }
            var skillGroup = _battleActiveSkillGroups[resurrectionUnit];
            yield return skillGroup.Show(skillGroup.transform.parent.gameObject);
        }

        /// <summary>
        /// アクティブでない状態のスキルグループアニメーションを再生
        /// ・ユニット死亡時に再生
        /// </summary>
        private IEnumerator PlayHideSkillGroupAnimation(BattleUnit deadUnit)
        {
            // Throws if the unit has no skill group, for example if it was not among the party
            // controller's battle units when the groups were built.
            var skillGroup = _battleActiveSkillGroups[deadUnit];
            yield return skillGroup.Hide();
        }

        /// <summary>
        /// シーンに表示人数分のUIを作る
        /// </summary>
        public void AllCreateUnitStatus()
        {
            // Disposes the enemy click and close handlers of any earlier call before new ones are
            // added.
            _subscriptions.Clear();

            // The map is recreated, so status boxes from earlier calls are no longer reachable
            // through GetUnitStatus.
            _battleUnitStatusMap = new Dictionary<BattleUnit, UI.Scripts.Parts.BattleUnitStatus>();

            Dictionary<BattleUnit, UI.Scripts.Parts.BattleUnitStatus> playerBattleUnitStatusList
                = new Dictionary<BattleUnit, UI.Scripts.Parts.BattleUnitStatus>();
            Dictionary<BattleUnit, UI.Scripts.Parts.BattleUnitStatus> enemyBattleUnitStatusList
                = new Dictionary<BattleUnit, UI.Scripts.Parts.BattleUnitStatus>();

            // Player slots with no existing unit get no box; enemy slots below are all given one.
            _playerPartyController.ForeachSlot((player, index) =>
            {
                // ユニットが存在しないとき
                if (!player.Exists)
                {
                    return;
                }

                var statusBox = CreateUnitStatusBox(player, index, false);
                playerBattleUnitStatusList[player] = statusBox;
                _battleUnitStatusMap[player] = statusBox;
            });

            _enemyPartyController.ForeachSlot((enemy, index) =>
            {
                var statusBox = CreateUnitStatusBox(enemy, index, true);
                enemyBattleUnitStatusList[enemy] = statusBox;
                _battleUnitStatusMap[enemy] = statusBox;
            });

            // Both detail windows are rebound so their slot data matches the new boxes.
            UpdatePlayerPartyStatusDetailBinding();
            UpdateEnemyPartyStatusDetailBindings();

            // ステータスボックスがクリックされたら
            Observable
                .Merge(
                    playerBattleUnitStatusList.Select(
                        (x, i) => x.Value.OnClickStatusIconAsObservable().Select(_ => i)))
                .Subscribe(index =>
                {
                    // SE再生
                    UI.Scripts.Sound.SoundPlayer.Instance.PlayCommonSound(UI.Scripts.Settings.Sound.CommonSoundType.CommonSE1);
                    // The shared close button is shown whenever either detail window opens.
                    _UIRootobj.GetCloseStatusDetailButton().gameObject.SetActive(true);
                    var window = _UIRootobj.GetBattleUnitStatusDetailWindowPlayer();
                    // Moving the window to the last sibling draws it above the other UI under the
                    // same parent.
                    window.gameObject.transform.SetAsLastSibling();
                    StartCoroutine(window.Open(index));
                }).AddTo(this);
            // ステータスボックスがクリックされたら
            Observable
                .Merge(
                    enemyBattleUnitStatusList.Select(
                        (x, i) => x.Value.OnClickStatusIconAsObservable().Select(_ => i)))
                .Subscribe(index =>
                {
                    // SE再生
                    UI.Scripts.Sound.SoundPlayer.Instance.PlayCommonSound(UI.Scripts.Settings.Sound.CommonSoundType.CommonSE1);
                    _UIRootobj.GetCloseStatusDetailButton().gameObject.SetActive(true);
                    var window = _UIRootobj.GetBattleUnitStatusDetailWindowOpponent();
                    window.gameObject.transform.SetAsLastSibling();
                    StartCoroutine(window.Open(index));
                }).AddTo(_subscriptions);

            // 「閉じる」が押されたら
            _UIRootobj.GetCloseStatusDetailButton()
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // The button is hidden first, then only the window whose object is active is
                    // closed.
                    _UIRootobj.GetCloseStatusDetailButton().gameObject.SetActive(false);
                    var playerWindow = _UIRootobj.GetBattleUnitStatusDetailWindowPlayer();
                    if (playerWindow.gameObject.activeSelf)
                    {
                        StartCoroutine(playerWindow.Close());
                    }
                    var opponentWindow = _UIRootobj.GetBattleUnitStatusDetailWindowOpponent();
                    if (opponentWindow.gameObject.activeSelf)
                    {
                        StartCoroutine(opponentWindow.Close());
                    }
                }).AddTo(this);
        }

        /// <summary>
        /// すでにないユニットのUIを削除する
        /// </summary>
        private void CollectStatusUIGabage()
        {
            var enemies = _enemyPartyController.AllBattleUnits;
            // Removes null keys and enemy units that the enemy party controller still lists, so
            // their boxes can be recreated below.
            var removeKeys = _battleUnitStatusMap.Keys.Where(x => x == null || (x.IsEnemy && enemies.Contains(x))).ToArray();
            removeKeys.Foreach(x => _battleUnitStatusMap.Remove(x));
        }

        /// <summary>
        /// シーンに表示人数分のUIを作る
        /// </summary>
        public void EnemyCreateUnitStatus()
        {
            _subscriptions.Clear();

            // Only enemy boxes are rebuilt; player entries in the map are kept.
            CollectStatusUIGabage();

            Dictionary<BattleUnit, UI.Scripts.Parts.BattleUnitStatus> enemyBattleUnitStatusList
                = new Dictionary<BattleUnit, UI.Scripts.Parts.BattleUnitStatus>();

            _enemyPartyController.ForeachSlot((enemy, index) =>
            {
                var statusBox = CreateUnitStatusBox(enemy, index, true);
                enemyBattleUnitStatusList[enemy] = statusBox;
                _battleUnitStatusMap[enemy] = statusBox;
            });

            UpdateEnemyPartyStatusDetailBindings();

            // ステータスボックスがクリックされたら
            Observable
                .Merge(
                    enemyBattleUnitStatusList.Select(
                        (x, i) => x.Value.OnClickStatusIconAsObservable().Select(_ => i)))
                .Subscribe(index =>
                {
                    // Unlike the full rebuild, no sound is played and the window is not moved to
                    // the last sibling.
                    _UIRootobj.GetCloseStatusDetailButton().gameObject.SetActive(true);
                    StartCoroutine(_UIRootobj.GetBattleUnitStatusDetailWindowOpponent().Open(index));
                }).AddTo(_subscriptions);

            // 「閉じる」が押されたら
            _UIRootobj.GetCloseStatusDetailButton()
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    _UIRootobj.GetCloseStatusDetailButton().gameObject.SetActive(false);
                    var opponentWindow = _UIRootobj.GetBattleUnitStatusDetailWindowOpponent();
                    if (opponentWindow.gameObject.activeSelf)
                    {
                        StartCoroutine(opponentWindow.Close());
                    }
                }).AddTo(_subscriptions);
        }

        public void UpdatePlayerPartyStatusDetailBinding()
        {
            // Slot ごとの情報にする
            _UIRootobj.GetBattleUnitStatusDetailWindowPlayer().Bind(
                _playerPartyController.ForeachSlot((_, i) =>
                {
                    // Slots above index 5 yield null and are filtered out, so at most six entries
                    // (indices 0 to 5) are bound.
                    if (i > 5)
                    {
                        return null;
                    }
                    return _playerPartyController.CreateStatusDetailParam(i);
                }, true).Where(x => x != null).ToArray()
            );
        }

        public void UpdateEnemyPartyStatusDetailBindings()
        {
            _UIRootobj.GetBattleUnitStatusDetailWindowOpponent().Bind(
                _enemyPartyController.ForeachSlot((_, i) =>
                {
                    // Uses the same limit of indices 0 to 5 as the player binding.
                    if (i > 5)
                    {
                        return null;
                    }
                    return _enemyPartyController.CreateStatusDetailParam(i);
                }, true).Where(x => x != null).ToArray()
            );
        }

        /// <summary>
        /// バトルステータスユニットを追加
        /// </summary>
        private UI.Scripts.Parts.BattleUnitStatus CreateUnitStatusBox(BattleUnit target, int index, bool isEnemy)
        {
            // The UI root creates the box for the given slot index and side.
            var statusUi = _UIRootobj.AddBattleUnitStatus(index, isEnemy);
            statusUi.Bind(target, _UIRootobj);
            // The unit's status icon is initialized after the box is bound to it.
            target.InitializeStatusIcon();

            // キャラの上に表示
            statusUi.transform.position = target.transform.position;
            return statusUi;
        }

        public void ShowBattleUnitStatuses()
        {
            _UIRootobj.ShowBattleUnitStatuses();
        }

        public void HideBattleUnitStatuses()
        {
            _UIRootobj.HideBattleUnitStatuses();
        }

        public void TurnOffFocus()
        {
            // Reaches the enemy party through the BattleController singleton rather than the
            // controller stored by Initialize.
            BattleController.Instance.EnemyPartyController.TurnOffForcusTargetEffectDisplay();
        }

        public void TurnOnFocus()
        {
            BattleController.Instance.EnemyPartyController.TurnOnForcusTargetEffectDisplay();
        }

        void Awake()
        {
            // Registering in Awake ties _subscriptions to the component, so whatever it holds is
            // disposed when the component is destroyed.
            _subscriptions.AddTo(this);
        }
    }
}
