/*
 * Backs the equipment menu buttons. Each click handler plays the page-transition voice for the
 * stored character resource ID, then routes to one equipment page (list, sale, enhance or set)
 * with isStack false.
 */
using UI.Scripts.Interfaces.MyPage;
using UI.Scripts.PageTransitions.Equipment;
using UI.Scripts.Route;
using UI.Scripts.Voice;
using UnityEngine;

public class IndexEquipViewModel : IIndexEquipViewModel {

    private string _resourceID;
    /// <summary>
    /// The resource ID is kept only when isMypage is true and resourceID is not empty. Otherwise
    /// _resourceID stays empty, and every voice call then receives an empty ID.
    /// </summary>
    public IndexEquipViewModel(bool isMypage, string resourceID, GameObject view)
    {
	    _resourceID = string.Empty;
	    // 表示
	    if (isMypage)
	    {
		    if( resourceID == string.Empty )
		    {
			    return ;
		    }
		    _resourceID = resourceID;
	    }            
    }

    public void OnClickListButton()
    {
        CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);

        PageRouter.Instance.DoTransition<EquipmentListTransition>(isStack: false);
    }

    public void OnClickUnitSaleButton()
    {
        CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);

        PageRouter.Instance.DoTransition<EquipSaleTransition>(isStack: false);
    }

    public void OnClickEnhanceButton()
    {
        CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);

        PageRouter.Instance.DoTransition<EquipmentEnhanceTransition>(isStack: false);
        
    }

    public void OnClickSetButton()
    {
        CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision, _resourceID);

        PageRouter.Instance.DoTransition<EquipSetTransition>(isStack: false);
    }
}
