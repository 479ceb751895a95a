using System.Collections;
using UI.Scripts.Page.SubPages;
using UI.Scripts.PageViewModels.Task;
using UI.Scripts.SubPage.ResultScreen;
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
