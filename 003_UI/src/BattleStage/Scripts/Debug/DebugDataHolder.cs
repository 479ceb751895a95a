
using BattleStage.Scripts.Domain;
#if !PRODUCTION
#endif

namespace BattleStage.Scripts.Debug
{
	public class DebugDataHolder : SingletonMonoBehaviour<DebugDataHolder>
    {
	    
    }
}
