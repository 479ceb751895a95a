/*
 * Backs the contact page and acts as its own category plate, returning itself from CategoryPlate
 * with a fixed title. Of the button handlers, only type selection opens a sub page; the others log
 * or do nothing.
 */
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Contact;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Contact
{
  public class ContactMainViewModel : IContactMainViewModel, ICategoryPlateViewModel
  {
    public ContactMainViewModel()
    {
      Debug.Log("contact");
    }

    public ICategoryPlateViewModel CategoryPlate
    {
      get { return this; }
    }

    public string CategoryName
    {
      get { return "お問い合わせ"; }
    }

    public void OnClickMyPageButton()
    {
    }

    public void OnClickTypeSelection()
    {
      Debug.Log("select type");

      // The transition comes from PopupController but is run through TransitionController.
      var transition = PopupController.Instance.GetTransition<SubPageKindSelectTransition>();
      TransitionController.Instance.Transition(transition);
    }

    public void OnClickHelpPage()
    {
      Debug.Log("help page");
    }
  }
}
