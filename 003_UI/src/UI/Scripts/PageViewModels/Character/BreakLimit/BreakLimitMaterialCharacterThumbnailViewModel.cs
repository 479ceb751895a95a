/*
 * Adapts one candidate material character to the shared thumbnail interface for the break-limit
 * material selection grid. Selection is shared through an observer and observable pair handed in
 * by the caller. A tap publishes this character to the observer, and a thumbnail shows itself
 * selected when the observable emits a character with its UniqueID. A long press opens the
 * character detail popup instead. Display values read through to the character, and party
 * membership is checked against the party list given at construction.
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
	public class BreakLimitMaterialCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
	{
		private readonly Program.Scripts.Domains.Character.Character _character;
		private readonly List<Program.Scripts.Domains.Party.Party> _parties;
		/// <summary>
		/// Receives this character whenever the thumbnail is tapped.
		/// </summary>
		private readonly IObserver<Program.Scripts.Domains.Character.Character> _selectObserver;
		/// <summary>
		/// Emits the currently chosen material character; a null emission means nothing is chosen.
		/// </summary>
		private readonly IObservable<Program.Scripts.Domains.Character.Character> _selectObservable;

		public BreakLimitMaterialCharacterThumbnailViewModel(
			Program.Scripts.Domains.Character.Character character,
			List<Program.Scripts.Domains.Party.Party> parties,
			IObserver<Program.Scripts.Domains.Character.Character> selectObserver,
			IObservable<Program.Scripts.Domains.Character.Character> selectObservable)
		{
			_character = character;
			_parties = parties;
			_selectObserver = selectObserver;
			_selectObservable = selectObservable;
		}

		public int UniqueID => _character.UniqueID.Value;
		public string ResourceID => _character.ResourceID.Value;
		public int CharacterLevel => _character.Strength.Level;
		public ICharacterParametersViewModel CharacterParameters => new UI.Scripts.Parts.CharacterParametersViewModel(_character, null);
		public bool DoesDisplayBreakLimt => true;
		public int CurrentBreakLimitCount => _character.Strength.Burst;
		public bool IsGradeDisplay => true;
		public int Grade => _character.Spec.Grade.Value;
		public CharacterType CharacterType => _character.Group.CharacterType;
		public IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;
		public IObservable<bool> IsNew => Observable.Return(_character.IsNew);
		public bool IsTouchable => true;
		/// <summary>
		/// Maps each emission to whether it is this character. For example, with UniqueID 12, the
		/// emissions 12, 7 and null give true, false and false. A new mapped stream is built on
		/// every read.
		/// </summary>
		public IObservable<bool> IsSelected => _selectObservable.Select(x => x != null && x.UniqueID == _character.UniqueID);
		public void OnClickEvent()
		{
			SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE1);
			// The sound plays first, then the character is pushed to the selection observer.
			_selectObserver.OnNext(_character);
		}
		public void OnLongPressEvent()
		{
			SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
			var transition = PopupController.Instance.GetTransition<PageTransitions.Popup.SubPage.CharacterDetailATransition>();
			// The transition is bound to this character before it is run, and the lock goes in as
			// the live reactive property.
			transition.Bind(_character.UniqueID, _character.UserSettings.IsLock, false);
			SingletonMonoBehaviour<Parts.TransitionController>.Instance.Transition(transition);
		}
		/// <summary>
		/// True when any non-null slot of any given party holds a character with this UniqueID. It
		/// is computed once per read and does not follow later party changes, and a null party list
		/// gives false.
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
		/// Each read creates a fresh property holding 0, and IsGrayOuted below does the same with
		/// false, so these never change.
		/// </summary>
		public IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty();
		public IObservable<CharacterSortType> SortOrder => Observable.Return(CharacterSortType.Name);
		public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty();
	}
}
