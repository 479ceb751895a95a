/*
 * Page transition with nothing to load. When models are bound it seeds the battle stage's main
 * random generator with a 64-bit value built from two Unity random draws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssetBundles;
using BattleStage.Scripts.Controller;
using Program.Scripts.Components.Communication.TellMeDomain;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.PageViewModels.Battle;
using UI.Scripts.Route;
using UnityEngine;
using UniRx;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageTransitions.Battle
{
    public class BattleSimulationTransition : PageTransition
    {
        private static QuestBattleData _initializeData;
        private static List<GameObject> _avatars;

        private Program.Scripts.Domains.World.Chapter.ID _chapterId;
        private Program.Scripts.Domains.Quest.ID _questId;
        private PartySlot _partySlot;
        private bool _isSimulationMode;
        private bool _isPlayAnimation;
        private bool _usePlayerSkillAuto;
        private bool _useEnemySkillAuto;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            // Each draw is scaled by uint.MaxValue converted to float (4294967296). The first draw
            // is shifted into the high 32 bits and the second is added. For example, 0.5 and 0.25
            // give 2147483648 and 1073741824, so the seed is 0x8000000040000000.
            var seedInt = ((ulong)(UnityEngine.Random.value * uint.MaxValue) << 32) + (ulong)(UnityEngine.Random.value * uint.MaxValue);
            BattleStage.Scripts.Domain.Random.SetMainSeed(seedInt);

            var view = _pageInstance.GetComponent<BattleController>();
        }
    }
}
