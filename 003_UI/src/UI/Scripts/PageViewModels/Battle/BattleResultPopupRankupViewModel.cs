/*
 * Copies rank, max AP and current AP from the before and after snapshots of a quest result so the
 * result popup can compare them.
 */
using UI.Scripts.Interfaces.Battle;
using Program.Scripts.Domains.Battle;
using Random = UnityEngine.Random;

namespace UI.Scripts.PageViewModels.Battle
{
	public class BattleResultPopupRankupViewModel : IBattleResultPopupRankupViewModel
	{	
		public BattleResultPopupRankupViewModel(EndQuestResult _questResult)
		{
		    BeforeRank      = _questResult.Before.Rank;
		    AfterRank       = _questResult.After.Rank;

		    BeforeMaxAP     = (int)_questResult.Before.AP.MaxAP;
		    AfterMaxAP      = (int)_questResult.After.AP.MaxAP;

		    BeforeCurrentAP = (int)_questResult.Before.AP.AP;
		    AfterCurrentAP  = (int)_questResult.After.AP.AP;
		}


		/// <summary>
		/// True only when the rank strictly increased: 5 to 6 gives true, while 5 to 5 gives false.
		/// </summary>
		public bool IsRankUp{
			get {
				return AfterRank > BeforeRank;
			}
		}
		public int BeforeRank { get; private set; }
		public int AfterRank { get; private set; }

		public int BeforeMaxAP { get; private set; }
		public int AfterMaxAP { get; private set; }

		public int BeforeCurrentAP { get; private set; }
		public int AfterCurrentAP { get; private set; }

	}
}
