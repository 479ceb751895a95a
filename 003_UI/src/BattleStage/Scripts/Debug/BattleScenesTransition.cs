using System.Collections;
using System.Collections.Generic;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain;
using Program.Scripts.Domains.Battle;
using UI.Scripts.PageTransitions;
using UI.Scripts.Utils;
using UnityEngine;

namespace BattleStage.Scripts.Debug
{
    #if !PRODUCTION
    public
    #endif
    class BattleScenesTransition : PageTransition
	{
		private QuestBattleData _questBattleData;
		private readonly List<GameObject> _avatarObjects = new List<GameObject>();

		public override IEnumerator LoadAsync()
		{
		    yield break;
		}

		public override void BindLoadedModels()
		{
			// 戦闘シードで戦闘乱数を初期化
			Domain.Random.SetMainSeed(_questBattleData.BattleSeed);

			var controller = _pageInstance.GetComponent<BattleController>();
			controller.Initialize(_questBattleData, _avatarObjects);
		}

	}
}
