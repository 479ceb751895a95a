/*
 * Backs the quest menu popup. Each button handler closes the current popup, plays the
 * page-transition voice for the stored character resource ID, and routes to the main, special or
 * limited quest page with isStack false. The constructor also creates the event button view model
 * that EventButton exposes.
 */
using Program.Scripts.Components.Event;
using Program.Scripts.Domains.Event;
using UI.Scripts.Interfaces.MyPage;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.PageTransitions.Help;
using UI.Scripts.PageTransitions.Inquiry;
using UI.Scripts.PageTransitions.Item;
using UI.Scripts.PageTransitions.Profile;
using UI.Scripts.PageTransitions.Quest;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Voice;
using UniRx;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.LimitedQuest;

public class IndexQuestViewModel : IIndexQuestViewModel {

    private string _resourceID;
    private bool _isDuringEvent;
    public bool IsDuringEvent { get { return _isDuringEvent; } }
    
    /// <summary>
    /// When isMypage is false, or resourceID is null, _resourceID keeps its default of null. The
    /// voice calls then receive null.
    /// </summary>
    public IndexQuestViewModel(bool isMypage, string resourceID, UnityEngine.GameObject view)
    {
	    // 表示
	    if (isMypage)
	    {
		    if( resourceID == null)
		    {
			    return ;
		    }
		    _resourceID = resourceID;
	    }

        EventButton = new EventButtonViewModel();
    }

    public IEventButtonViewModel EventButton { get; private set; }

    /// <summary>
    /// Subscribing is what starts the popup's Close coroutine. Nothing waits on it, so callers go
    /// on to play the voice and request the page transition while the popup is still closing.
    /// </summary>
    void Close()
    {
        Observable.FromCoroutine(PopupController.Instance.Close).Subscribe();                 
    }

    public void OnClickMainQuestButton()
    {
        Close();

        CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);

        PageRouter.Instance.DoTransition<QuestMainTransition>(isStack: false);
    }

    public void OnClickSPQuestButton()
    {
        Close();

        CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);
        
        PageRouter.Instance.DoTransition<QuestSpQuestTransition>(isStack: false);
    }

    public void OnClickEventQuestButton()
    {
        Close();

        CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);
        
        PageRouter.Instance.DoTransition<QuestLimitedQuestTransition>(isStack: false);
    }
}
