/*
 * Immutable description of a character's oracle assist ability. Character type, element, level and
 * effect value are all fixed at construction and exposed read-only.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Domain
{
	/// <summary>
	/// キャラクター能力「空読み」
	/// </summary>
	public class OracleAssist
	{
		private CharacterType _characterType;
		private Element _element;

		/// <summary>
		/// 機能のレベル
		/// <para>習得条件になるため分けて保持する</para>
		/// </summary>
		private int _level;

		private float _effectValue;

		public OracleAssist(
			CharacterType characterType,
			Element element,
			int level = 1,
			float effectValue = 1)
		{
			_characterType = characterType;
			_element = element;
			_level = level;
			_effectValue = effectValue;
		}

		public CharacterType CharacterType
		{
			get { return _characterType; }
		}

		public Element Element
		{
			get { return _element; }
		}

		public int Level
		{
			get { return _level; }
		}

		public float EffectValue
		{
			get { return _effectValue; }
		}

		/// <summary>
		/// Shared fallback with type and element None. The constructor defaults give it level 1 and
		/// effect value 1.
		/// </summary>
		private static OracleAssist _default = new OracleAssist(CharacterType.None, Element.None);

		public static OracleAssist Default
		{
			get { return _default; }
		}
	}
}
