using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Domain;
using Program.Scripts.Domains.Battle;
using UnityEngine;

namespace BattleStage.Scripts.Debug
{
    #if !PRODUCTION
    public
	#endif
	class BattleDebugRoom : SingletonMonoBehaviour<BattleDebugRoom>
	{
    }
}
