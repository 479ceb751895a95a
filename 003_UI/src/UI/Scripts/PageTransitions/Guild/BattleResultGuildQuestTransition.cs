/*
 * A page transition with nothing to load or bind: LoadAsync waits a single frame and
 * BindLoadedModels does nothing.
 */
using System.Collections;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Guild
{
    public class BattleResultGuildQuestTransition : PageTransition
    {
        public override IEnumerator LoadAsync()
        {
            yield return null;
        }
        
        public override void BindLoadedModels()
        {
            return;
        }
    }
}
