/*
 * Read-only view of a character's name, lock, grade, type, max level and burst count for the
 * break-limit status panel. Each property reads the character again on every access. IsLock
 * returns the lock flag's current value rather than a stream, so the view must read it again after
 * a change.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Character.BreakLimit;

namespace UI.Scripts.PageViewModels.Character.BreakLimit
{
		/// <summary>
		/// キャラの簡易ステータスViewModels
		/// </summary>
		public class BreakLimitCharacterPropertyViewModel : IBreakLimitCharacterPropertyViewModel
		{
				#region private members

				private readonly Program.Scripts.Domains.Character.Character _character;

				#endregion

				#region constructor
				public BreakLimitCharacterPropertyViewModel(Program.Scripts.Domains.Character.Character character)
				{
						_character = character;
				}
				#endregion

				#region IBreakLimitCharacterPropertyViewModel

				public string ResourceID { get { return _character.ResourceID.Value; } }
				public string CharacterName { get { return _character.Name; } }
				public bool IsLock { get { return _character.UserSettings.IsLock.Value; } }
				public int Grade { get { return _character.Spec.Grade.Value; } }
				public CharacterType CharacterType { get { return _character.Group.CharacterType; } }
				public int CurrentMaxLevel { get { return _character.Strength.MaxLevel; } }
				public int CurrentBreakLimit { get { return _character.Strength.Burst; } }

				#endregion
		}
}
