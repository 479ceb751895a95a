/*
 * Adapts a domain Character into the common thumbnail view model for the base-character list on
 * the break-limit screen. Most display values are read live from the character. The flags for
 * break limit, grade and touchability are fixed to true, while the friend, selection and gray-out
 * flags are fixed off. A tap plays the unit-select voice and pushes the character to the injected
 * observer. A long press opens the character detail popup. Membership in the given parties is
 * computed as a one-value stream, and the sort order follows the shared sort/filter stream.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Party;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UI.Scripts.Voice;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;
using BattleStage.Scripts.Domain.BattleUnit;

namespace UI.Scripts.PageViewModels.Character.BreakLimit
{
	public class BreakLimitBaseCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
	{
		private readonly Program.Scripts.Domains.Character.Character _character;
		private readonly List<Program.Scripts.Domains.Party.Party> _parties;
		/// <summary>
		/// Receives the character when this thumbnail is tapped. The owner of the observer decides
		/// what selection means.
		/// </summary>
		private readonly IObserver<Program.Scripts.Domains.Character.Character> _selectObserver;
		private readonly IObservable<CharacterSortFilter> _sortFilterObservable;

		public BreakLimitBaseCharacterThumbnailViewModel(
			Program.Scripts.Domains.Character.Character character,
			List<Program.Scripts.Domains.Party.Party> parties,
			IObserver<Program.Scripts.Domains.Character.Character> selectObserver,
			IObservable<CharacterSortFilter> sortFilterObservable)
		{
			_character = character;
			_parties = parties;
			_selectObserver = selectObserver;
			_sortFilterObservable = sortFilterObservable;
		}

		public int UniqueID { get { return _character.UniqueID.Value; } }
		public string ResourceID { get { return _character.ResourceID.Value; } }
		public int CharacterLevel { get { return _character.Strength.Level; } }

		public ICharacterParametersViewModel CharacterParameters
		{
			get
			{
				// A new parameters view model is built on every read, so it always reflects the
				// character's current state.
				return new CharacterParametersViewModel(_character);
			}
		}
		public bool DoesDisplayBreakLimt { get { return true; } }
		public int CurrentBreakLimitCount { get { return _character.Strength.Burst; } }
		public bool IsGradeDisplay { get { return true; } }
		public int Grade { get { return _character.Spec.Grade.Value; } }
		public CharacterType CharacterType { get { return _character.Group.CharacterType; } }

		public IReadOnlyReactiveProperty<bool> IsLockProperty
		{
			get
			{
				return _character.UserSettings.IsLock;
			}
		}
		public IObservable<bool> IsNew
		{
			get
			{
				// Emits the IsNew value as it is at the moment of the read. Later changes are not
				// pushed.
				return Observable.Return(_character.IsNew);
			}
		}

		public bool IsTouchable
		{
			get
			{
				return true;
			}
		}
		public void OnClickEvent()
		{
			CharaVoicePlayer.PlayVoice(CharaVoiceType.UnitSelect, _character.ResourceID.Value);
			// The voice plays before the selection is pushed, so it still plays even if the
			// observer changes the screen.
			_selectObserver.OnNext(_character);
		}
		public void OnLongPressEvent()
		{
			SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);

			var characterDetailATransition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
			// The popup is given the character's ID and its reactive lock flag, so a lock change
			// made in the popup shows up on this thumbnail.
			characterDetailATransition.Bind(_character.UniqueID, _character.UserSettings.IsLock);
			TransitionController.Instance.Transition(characterDetailATransition);
		}

		public IObservable<bool> InOrganization
		{
			get
			{
				// Without a party list, the character is treated as not being in any party.
				if (_parties == null) return Observable.Return(false);
				// Looks at every slot of every party and skips empty slots. The result is true if
				// any slot's character has the same UniqueID. It is computed once per read, not
				// kept up to date.
				var isInOrganisation = _parties
					.SelectMany(x => x.PartyMap.Values)
					.Where(x => x != null)
					.Any(x => x.Character.UniqueID.Equals(_character.UniqueID));

				return Observable.Return(isInOrganisation);
			}
		}

		public IObservable<CharacterSortType> SortOrder
		{
			get
			{
				// Re-emits the sort type each time the shared sort/filter stream emits.
				return _sortFilterObservable.Select(x => x.SortType);
			}
		}

		public Element Element => _character.Group.Element;
		public bool IsFriend => false;
		/// <summary>
		/// A new property is created on each access. The tap count is always 0, and the gray-out
		/// state below is always false.
		/// </summary>
		public IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty(0);
		public IObservable<bool> IsSelected => Observable.Return(false);
		public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty(false);
	}
}
