/*
 * Adapts one character to the shared thumbnail interface for the break-limit confirmation view.
 * Most members read straight through to the character's strength, spec, group and user settings,
 * and the rest are fixed values. A tap does nothing, while a long press opens the character detail
 * popup. Party membership is worked out from the party list given at construction.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Party;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.Character.BreakLimit
{
	public class BreakLimitConfrimCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
	{
		private readonly Program.Scripts.Domains.Character.Character _character;
		private readonly List<Program.Scripts.Domains.Party.Party> _parties;

		public BreakLimitConfrimCharacterThumbnailViewModel(Program.Scripts.Domains.Character.Character character, List<Program.Scripts.Domains.Party.Party> parties)
		{
			_character = character;
			_parties = parties;
		}

		public int UniqueID => _character.UniqueID.Value;
		public string ResourceID => _character.ResourceID.Value;
		public int CharacterLevel => _character.Strength.Level;
		/// <summary>
		/// A new parameters view model is built on every read, with null as its second argument.
		/// </summary>
		public ICharacterParametersViewModel CharacterParameters => new UI.Scripts.Parts.CharacterParametersViewModel(_character, null);
		public bool DoesDisplayBreakLimt => true;
		public int CurrentBreakLimitCount => _character.Strength.Burst;
		public bool IsGradeDisplay => true;
		public int Grade => _character.Spec.Grade.Value;
		public CharacterType CharacterType => _character.Group.CharacterType;
		public IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;
		/// <summary>
		/// Observable.Return emits the flag as it is when read and then completes, so later changes
		/// to IsNew are not pushed.
		/// </summary>
		public IObservable<bool> IsNew => Observable.Return(_character.IsNew);
		public bool IsTouchable => true;
		public void OnClickEvent() {}
		public void OnLongPressEvent()
		{
			SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
			var transition = PopupController.Instance.GetTransition<PageTransitions.Popup.SubPage.CharacterDetailATransition>();
			// The transition is bound to this character before it goes to the transition
			// controller; the lock is passed as the live reactive property rather than its current
			// value.
			transition.Bind(_character.UniqueID, _character.UserSettings.IsLock, false);
			SingletonMonoBehaviour<Parts.TransitionController>.Instance.Transition(transition);
		}
		/// <summary>
		/// True when any non-null slot of any given party holds a character with the same UniqueID;
		/// for example, slots A, null, B and this character B give true. The answer is computed
		/// once per read and does not follow later party changes, and a null party list gives
		/// false.
		/// </summary>
		public IObservable<bool> InOrganization
		{
			get
			{
				if (_parties == null)
				{
					return Observable.Return(false);
				}

				var res = _parties
					.SelectMany(x => x.PartyMap.Values)
					.Where(x => x != null)
					.Any(x => x.Character.UniqueID.Equals(_character.UniqueID));

				return Observable.Return(res);
			}
		}
		public Element Element => _character.Group.Element;
		public bool IsFriend => false;
		/// <summary>
		/// Each read creates a fresh property holding 0, so nothing the view subscribes to ever
		/// changes it; IsGrayOuted below works the same way with false.
		/// </summary>
		public IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty();
		public IObservable<CharacterSortType> SortOrder => Observable.Return(CharacterSortType.Name);
		public IObservable<bool> IsSelected => Observable.Return(false);
		public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty();
	}
}
