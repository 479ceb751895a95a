/*
 * Actions for choosing a contact kind. The constructor reads the account ID once from the current
 * game user. Three buttons open popup transitions to their contact forms through PopupController
 * and TransitionController. The opinion button instead passes the account ID, app version and
 * build number to OpenNewMail.
 */
using UI.Scripts.Interfaces.Contact;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common;
using Program.Scripts.Utils;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class KindSelectViewModel : IKindSelectViewModel
    {
        private readonly int _accountID;

        public KindSelectViewModel()
        {
            // Read once at construction, so later changes to the game user's ID are not reflected
            // here.
            _accountID = MyData.GameUser.ID.Value;
        }

        public int AccountID => _accountID;

        public void OnClickAboutMainCurrencyButton()
        {
            // Each contact button takes its transition from PopupController and starts it through
            // TransitionController.
            var transition = PopupController.Instance.GetTransition<SubPageBillingCurrencyContactTransition>();
            TransitionController.Instance.Transition(transition);
        }

        public void OnClickBugReportButton()
        {
            var transition = PopupController.Instance.GetTransition<SubPageDefectReportContactTransition>();
            TransitionController.Instance.Transition(transition);
        }

        public void OnClickQuestionButton()
        {
            var transition = PopupController.Instance.GetTransition<SubPageQuestionContactTransition>();
            TransitionController.Instance.Transition(transition);
        }

        public void OnClickOpinionDemandButton()
        {
            // The app version and build number are read at click time and passed with the account
            // ID to build the mail.
            var appVersion = VersionUtil.Version;
            var buildVersion = BundleVersion.GetBuildNumber();
            OpenNewMail.OpinionDemandContactMail(AccountID, appVersion, buildVersion);
        }
    }
}
