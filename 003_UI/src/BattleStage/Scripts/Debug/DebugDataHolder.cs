using BattleStage.Controls;

using BattleStage.Scripts.Data.Base;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.Models.Item;
using BattleStage.Scripts.Domain.Models.Party;
#if !PRODUCTION
using BattleStage.Scripts.Domain.MultiBattle;
#endif

namespace BattleStage.Scripts.Debug
{
	public class DebugDataHolder : SingletonMonoBehaviour<DebugDataHolder>
    {
	    
    }
}
