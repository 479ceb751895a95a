/*
 * Links a battle avatar to a CharacterUnit model identified by UnitID. It pushes that unit's state
 * to the UI through UniRx subjects: status icons, applied-status fly text, active skill selection
 * state and a UI-only dead state. AttachModel registers the unit in a static dictionary keyed by
 * UnitID, which FindByID, All and AllAlive read. OnDestroy removes the entry only while it still
 * points at this object. Status reads go through Character, which looks the unit up in
 * BattleController's current party, so they require AttachModel and a live battle model.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Status;
using UI.Scripts.Parts;
using static UI.Scripts.Parts.BattleStatusChangeInfo;
using UI.Scripts.Parts.BattleStatusDetailGroupNode;
using UI.Scripts.Parts.BattleStatusFlyText;
using static UI.Scripts.Parts.BattleUnitStatusIcon;
using UniRx;
using UnityEngine;
using BattleStage.Scripts.Domain.Item;
using BattleStage.Scripts.Domain.Common;
using BattleStage.Scripts.View;

namespace BattleStage.Scripts.Controller
{
	[DebuggerDisplay("{GetDebuggerDisplayString()}")]
	public class BattleUnit : MonoBehaviour
	{
		public PartyController MyPartyController;

		public MemberIndexSpec MemberIndex;
		public bool IsReserve;

		[HideInInspector]
		public Avatar.Avatar Avater;
		[HideInInspector]
		public VoicePlayer VoicePlayer;
		[HideInInspector]
		public SoundEffectPlayer SoundEffectPlayer;

		public string ResourceID;

		/// <summary>
		/// The value lives on the avatar, so Avater must be assigned before this is read or
		/// AttachModel is called.
		/// </summary>
		public bool IsEnemy
		{
			get => Avater.IsEnemy;
			private set => Avater.IsEnemy = value;
		}

		public UnitID UnitID => _unitID;
		public BattleActionTargetType BattleActionTargetType { get; set; }

		public void AttachModel(CharacterUnit model)
		{
			// A later unit attached with an equal id replaces this one in the repository;
			// OnDestroy checks the reference for that reason.
			_unitID = model.UnitID.Clone();
			_repository[_unitID] = this;

			IsEnemy = model.IsEnemy;
			IsReserve = !model.FellowParty.IsDeployied(model);

			// IsReserve is polled every frame and combined with opacity. With IsReserve false and
			// opacity 0.5, the avatar is visible; once opacity reaches 0, or the unit becomes
			// reserve, it is hidden.
			this.ObserveEveryValueChanged(@this => @this.IsReserve)
				.CombineLatest(Avater.Opacity.Select(opacity => opacity > 0f).DistinctUntilChanged(),
					(isResreve, isVisible) => !isResreve && isVisible)
				.Subscribe(isVisible => { Avater.IsVisible.Value = isVisible; })
				.AddTo(this);
			model.AddTo(this);
			// Must follow the id and IsEnemy assignments above, because Character finds the model
			// through them.
			NotifySelectActiveSkillState();
		}

		private readonly Subject<bool> _UIDeadStateSubject = new Subject<bool>();

		/// <summary>UIのみに適応される死亡状態ストリーム</summary>
		public IObservable<bool> ApplyUiDeadStateObservable => _UIDeadStateSubject;

		[HideInInspector]
		[System.Obsolete("Partyモデル経由で取得する")]
		public CharacterUnit Character
		{
			get
			{
				var model = SingletonMonoBehaviour<BattleController>.Instance.Model;
				// Enemy units are looked up in EnemyParty and all others in PlayerParty; a missing
				// party yields null.
				var party = IsEnemy ? (Party)model.EnemyParty : model.PlayerParty;
				return party?[UnitID];
			}
		}

		public CompositeDisposable CameraCompositeDisposable = new CompositeDisposable();

		/// <summary>
		/// Created lazily by ApplyStatusAsObservable; until then NotifyApplyStatus drops its
		/// argument.
		/// </summary>
		private Subject<StatusFlyTextParam> onApplyStatusAsObservable;

		public IObservable<StatusFlyTextParam> ApplyStatusAsObservable()
		{
			return onApplyStatusAsObservable ??
			       (onApplyStatusAsObservable = new Subject<StatusFlyTextParam>());
		}

		public void NotifyApplyStatus(StatusFlyTextParam param)
		{
			onApplyStatusAsObservable?.OnNext(param);
		}

		/// <summary>
		/// Starts as true, so new subscribers get true until the first notify; DistinctUntilChanged
		/// then suppresses repeated values.
		/// </summary>
		private readonly BehaviorSubject<bool> _updateSelectActiveSkillStateSubject = new BehaviorSubject<bool>(true);

		public IObservable<bool> UpdateSelectActiveSkillAsObservable()
		{
			return _updateSelectActiveSkillStateSubject.AsObservable().DistinctUntilChanged();
		}

		public void NotifySelectActiveSkillState()
		{
			_updateSelectActiveSkillStateSubject
				.OnNext(Character.Status.SelectActiveSkillState.HasNoBlockingEffects);
		}

		public bool Exists
		{
			get => _exist.Value;
			set => _exist.Value = value;
		}

		public IObservable<bool> ChangeExists => _exist;

		/// <summary>
		/// HP is rounded up, so 12.2 shows as 13 and 0.1 as 1.
		/// </summary>
		public int CurrentHP => Mathf.CeilToInt((float)Character.Status.HP);

		private readonly List<IUnitStatusIcon> _unitStatusIconList = new List<IUnitStatusIcon>();

		/// <summary>
		/// Sends an empty list to clear subscribers' icons; _unitStatusIconList itself is left
		/// unchanged.
		/// </summary>
		public void InitializeStatusIcon()
		{
			_updateStatusListSubject.OnNext(new List<IUnitStatusIcon>());
		}

		public IObservable<IEnumerable<IUnitStatusIcon>> OnUpdateStatusListAsObservable()
		{
			return _updateStatusListSubject;
		}

		public BattleStatusDetailGroupParam CreateStatusDetailParam()
		{
			return new BattleStatusDetailGroupParam(
				ResourceID,
				IsEnemy,
				_updateStatusListSubject.Select(list => list.Cast<IBattleStatusDetailParam>()));
		}

		public void UpdateUnitStatusIcon()
		{
			_unitStatusIconList.Clear();

			// Combines the unit's own active effects with those held by its whole party.
			var allEffects = Character.Status.PersistentStateCollection.GetActiveEffects()
				.Concat(Character.FellowParty.PersistentStates.GetActiveEffects());

			var statusList = allEffects.Select(x => new UnitStatusIcon(x.EffectSet.InstanceID, x.GetRemainCount()));

			_unitStatusIconList.AddRange(statusList.Cast<IUnitStatusIcon>());

			// Uses the icon type's default comparer to order the icons.
			_unitStatusIconList.Sort();

			// The same list instance is sent each time and is cleared on the next update, so a
			// subscriber that keeps it sees later contents.
			_updateStatusListSubject.OnNext(_unitStatusIconList);
		}

		/// <summary>
		///  死亡時に呼ぶ。終了時にUIの死亡状態を解除する
		/// </summary>
		/// <param name="dropItem">ドロップアイテム</param>
		public IObservable<Unit> PlayDeathAnimationAsObservable(DropItem dropItem)
		{
			// Finally runs on completion, error or disposal, so the UI dead state is cleared in
			// each case.
			return Avater.PlayDeathAnimationAsObservable(dropItem).Finally(() =>
			{
				_UIDeadStateSubject.OnNext(false);
			});
		}

		private MeshRenderer _meshRenderer;

		private void Awake()
		{
			_meshRenderer = GetComponent<MeshRenderer>();
			// Set after _meshRenderer is fetched, because the setter does nothing without a
			// renderer.
			SortingLayer = "Avatar";
			_exist = new ReactiveProperty<bool>(true);
		}

		void OnDestroy()
		{
			// A newer unit registered under the same id is left in place.
			if (_repository.TryGetValue(_unitID, out var current) && ReferenceEquals(current, this))
			{
				_repository.Remove(_unitID);
			}
		}

		private ReactiveProperty<bool> _exist;

		private UnitID _unitID = UnitID.Empty;

		public string SortingLayer
		{
			get => _meshRenderer != null ? _meshRenderer.sortingLayerName : string.Empty;
			set
			{
				if (_meshRenderer != null)
				{
					// Sets both the GameObject layer derived from the name and the renderer's
					// sorting layer.
					var layer = BattleSortingLayer.ToIntLayerValue(value);
					gameObject.SetLayer(layer, true);
					_meshRenderer.sortingLayerName = value;
				}
			}
		}

		private readonly Subject<IEnumerable<IUnitStatusIcon>> _updateStatusListSubject =
			new Subject<IEnumerable<IUnitStatusIcon>>();

		private string GetDebuggerDisplayString()
		{
			return ToString();
		}

		/// <summary>
		/// Static, so it is shared by all instances and outlives scenes; entries leave only through
		/// OnDestroy.
		/// </summary>
		private static readonly Dictionary<UnitID, BattleUnit> _repository = new Dictionary<UnitID, BattleUnit>();

		public static BattleUnit FindByID(UnitID unitId)
		{
			// Returns null for a null id instead of letting the dictionary lookup throw.
			if (unitId == null)
			{
				return null;
			}

			if (_repository.TryGetValue(unitId, out var result))
			{
				return result;
			}

			return null;
		}

		public static IEnumerable<BattleUnit> All()
		{
			// A live view of the dictionary values; attaching or destroying units while
			// enumerating it makes enumeration throw.
			return _repository.Values;
		}

		public static IEnumerable<BattleUnit> AllAlive()
		{
			// Exists is read while enumerating, so the result reflects state at that moment.
			return _repository.Values.Where(x => x.Exists);
		}
	}
}
