/*
 * Holds a chapter for the main quest selection group and forwards each clicked quest to the
 * observer given at construction, leaving what happens next to that observer.
 */
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.Interfaces.Quest;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Quest
{
    public class MainQuestSelectionGroupViewModel : IMainQuestSelectionGroupViewModel
    {
        private readonly IObserver<Program.Scripts.Domains.Quest.Quest> _update;

        public MainQuestSelectionGroupViewModel(Chapter chapter, IObserver<Program.Scripts.Domains.Quest.Quest> update)
        {
            Chapter = chapter;
            _update = update;
        }

        public Chapter Chapter { get; private set; }

        public void OnClickQuest(Program.Scripts.Domains.Quest.Quest quest)
        {
            _update.OnNext(quest);
        }
    }
}
