/*
 * Holds the special quest cards of one chapter for the selected difficulty. Changing the
 * difficulty rebuilds the card view models from that difficulty's quest group and publishes them
 * as a new list. Every card shares the observer given here, and that observer also receives null
 * from the back button.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Quest
{
    /// <summary>
    /// 難易度ごとのSpecialQuestCardのほぞん
    /// </summary>
   public class SpecialQuestSelectionGroupViewModel : ISpecialQuestSelectionGroupViewModel
   {
       public SpecialQuestSelectionGroupViewModel(Chapter chapter,  IObserver<global::Program.Scripts.Domains.Quest.Quest> update)
       {
           Chapter = chapter;
           _update = update;
           
           // Easy is loaded during construction, so SelectQuestList already holds a list when the
           // first subscriber arrives.
           OnChangeDifficurity(Difficulity.Easy);
       }

       public Chapter Chapter { get; private set; }

       public IObservable<List<ISpecialQuestCardViewModel>> SelectQuestList => _selectQuestList;
       
       public string BgResourceID => Chapter.QuestBgResourceID;
       /// <summary>
       /// The chapter number is cast straight to the enum, so its values must match the chapter
       /// numbers.
       /// </summary>
       public SpecialQuestChapterType ChapterType => (SpecialQuestChapterType)Chapter.Number;
       
       public void OnBackButtonClick()
       {
           _update.OnNext(null);
       }
       
       public void OnChangeDifficurity(Difficulity difficulity)
       {
           var group = Chapter.GetGroupByDifficurity(difficulity);
           var viewmodel =
               group.QuestList.Select(x => new SpecialQuestCardViewModel(x, _update)).Cast<ISpecialQuestCardViewModel>();
           // New view models are created on every call, and each one opens its own condition
           // subscription.
           _selectQuestList.Value = viewmodel.ToList();
       }
       
       private readonly ReactiveProperty<List<ISpecialQuestCardViewModel>> _selectQuestList = new ReactiveProperty<List<ISpecialQuestCardViewModel>>();
       private readonly IObserver<global::Program.Scripts.Domains.Quest.Quest> _update;
   }
}
