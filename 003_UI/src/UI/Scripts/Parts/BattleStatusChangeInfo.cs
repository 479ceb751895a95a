/*
 * Fills one status-effect detail panel from a parameter object: icon, name, a shortened
 * description, and a remaining count with a unit object picked by RemainingType. The description
 * has its ends trimmed and newlines removed, is cut to at most MAX_LINE * MAX_PER_LINE characters,
 * and is then passed to BreakLines with MAX_PER_LINE.
 */
using System.Linq;
using Program.Scripts.Utils;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
	public class BattleStatusChangeInfo : MonoBehaviour
	{
		[SerializeField]
		private Image StatusIcon;

		[SerializeField]
		private Text StatusName;

		[SerializeField]
		private Text StatusDetail;

		[SerializeField]
		private Text RemainingText;

		[SerializeField]
		private GameObject RemainingUnitTurn;

		[SerializeField]
		private GameObject RemainingUnitTimes;

		/// <summary>
		/// The two limits multiply to 28, so a 40-character description keeps only its first 28
		/// characters.
		/// </summary>
		const int MAX_LINE = 2;
		const int MAX_PER_LINE = 14;

		public enum RemainingType
		{
			[Display(Name = "<N/A>")]
			None,

			[Display(Name = "ターン")]
			Turn,

			[Display(Name = "回数")]
			NumberOfTime,
		}

		public interface IBattleStatusDetailParam
		{
			Sprite GetSprite();
			string Name { get; }
			string Description { get; }
			RemainingType RemainingType { get; }
			int RemainCount { get; }
		}

		public void Bind(IBattleStatusDetailParam param)
		{
			StatusIcon.sprite = param.GetSprite();
			StatusIcon.gameObject.SetActive(true);
            
			StatusName.text = param.Name;
			StatusDetail.text = PrettyDescription(param.Description);

			// Both units are hidden first, so rebinding from Turn to NumberOfTime leaves only one
			// unit visible.
			RemainingUnitTurn.SetActive(false);
			RemainingUnitTimes.SetActive(false);

			if (param.RemainingType != RemainingType.None)
			{
				var unit = GetRemainingUnit(param.RemainingType);
				unit.SetActive(true);

				RemainingText.text = param.RemainCount.ToString();
				RemainingText.gameObject.SetActive(true);
			}
			else
			{
				// For None the count text is hidden; a later Bind with another type shows it
				// again.
				RemainingText.gameObject.SetActive(false);
			}
		}
		private string PrettyDescription(string text)
		{
			var cleaned = text
				.Trim()
				.RemoveNewLines();
			return cleaned
				.Substring(0, System.Math.Min(cleaned.Length, MAX_LINE*MAX_PER_LINE))
				.BreakLines(MAX_PER_LINE);
		}

		/// <summary>
		/// Returns null for None; Bind calls this only for other types, so the result is never null
		/// there.
		/// </summary>
		private GameObject GetRemainingUnit(RemainingType remainingType)
		{
			switch (remainingType)
			{
				case RemainingType.NumberOfTime:
					return RemainingUnitTimes;
				case RemainingType.Turn:
					return RemainingUnitTurn;
			}
			return null;
		}
	}
}
