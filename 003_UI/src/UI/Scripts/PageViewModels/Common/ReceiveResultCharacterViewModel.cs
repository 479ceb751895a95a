/*
 * Adapts a character master record and a received count into the result, thumbnail and parameter
 * view models, returning itself from CharacterParameters and ThumbnailViewModel. Name, grade,
 * type, resource ID and stats come from the record. The rest are fixed values: unique ID -1, level
 * 0, no break limit, not a friend, not touchable, not locked, not new, and element and rarity
 * None.
 */
namespace UI.Scripts.PageViewModels.Common
{
	using System;
	using BattleStage.Scripts.Domain.BattleUnit;
	using BattleStage.Scripts.Domain.Item;
	using Program.Scripts.Domains.Character;
	using Program.Scripts.Domains.Equipment;
	using UI.Scripts.Interfaces.Character;
	using UI.Scripts.Interfaces.Common;
	using UI.Scripts.Interfaces.MyPage;
	using UI.Scripts.UIEnum.SortFilterType.Character;
	using UI.Scripts.Voice;
	using UnityEngine;
	using UniRx;

	public class ReceiveResultCharacterViewModel : IResultCharacterViewModel,
		                                               ICommonCharacterThumbnailViewModel, ICharacterParametersViewModel
	{
		private readonly CharacterMasterInfo _character;
		/// <summary>
		/// Starts false and is never changed in this class, so IsGrayOuted always reports false.
		/// </summary>
		private readonly ReactiveProperty<bool> _dontGrayOutedStream = new ReactiveProperty<bool>(false);

		public ReceiveResultCharacterViewModel(CharacterMasterInfo character, int count)
		{
			_character = character;
			Count = count;
		}
		public int UniqueID{ get { return -1; } }
		public string ResourceID{ get { return _character.ResourceID.Value; } }
		public ICharacterParametersViewModel CharacterParameters { get { return this; } }

		public bool DoesDisplayBreakLimt { get { return false; } }

		public int CurrentBreakLimitCount { get { return 0; } }


		public bool IsGradeDisplay{ get { return true; } }
		public int Grade{ get { return _character.Grade; } }
		public CharacterType CharacterType{ get { return _character.CharacterType; } }
		public bool IsFriend{ get { return false; } }
		/// <summary>
		/// Each read builds a fresh property holding a fixed value, so two reads return different
		/// objects and subscribers receive just that one value. The same holds for IsNew,
		/// InOrganization and SortOrder.
		/// </summary>
		public IReadOnlyReactiveProperty<bool> IsLockProperty{ get { return new ReactiveProperty<bool>(false); } }

		public IObservable<bool> IsNew{ get { return new BoolReactiveProperty(false); } }

		public bool IsTouchable{ get { return false; } }

		public int CharacterLevel { get { return 0; } }
		public IReadOnlyReactiveProperty<int> TapNumber { get; }
		public IReadOnlyReactiveProperty<bool> IsGrayOuted { get { return this._dontGrayOutedStream; } }
		public IObservable<bool> IsSelected { get; }
		public ICommonCharacterThumbnailViewModel ThumbnailViewModel { get { return this; } }
		public DropItemRarity Rarity{ get { return DropItemRarity.None; } }
		public string CharacterName{ get { return _character.Name; } }
		public int Count { get; }
		/// <summary>
		/// Clicks and long presses do nothing, matching IsTouchable being false.
		/// </summary>
		public void OnClickEvent()
		{
			return;
		}
		public void OnLongPressEvent()
		{
			return;
		}

		public IObservable<bool> InOrganization{ get {
				return new BoolReactiveProperty(false);
			} }

		public IObservable<CharacterSortType> SortOrder{ get {
				return new ReactiveProperty<CharacterSortType>(CharacterSortType.Name);
			} }

		public int Hp { get { return this._character.Hp; } }
		public int Attack { get { return this._character.Attack; } }
		public int Defense { get { return this._character.Defense; } }
		public int Agility { get { return this._character.Agility; } }

		public Element Element{ get { return Element.None; } }
	}
}
