/*
 * Loads the members of the player's guild and binds them to the guild master delegation sub page.
 * BindLoadedModels must run after LoadAsync, because the view model is built from the member list
 * that LoadAsync stores.
 */
using System.Collections;
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using UI.Scripts.PageViewModels.Guild.MasterDelegation;
using UI.Scripts.SubPage.Guild;
using UniRx;

namespace UI.Scripts.PageTransitions
{
    /// <summary>
    /// ギルドマスター委任ページのTransition
    /// </summary>
    public class GuildMasterTransferTransition : CommonSubPageTransition
    {
        private IGuildMembers _guildMembers;

        public override IEnumerator LoadAsync()
        {
            yield return GuildMemberComponent.Instance.GetMyGuildMembers()
                .StartAsCoroutine(guildMembers =>
                {
                    _guildMembers = guildMembers;
                });
        }

        public override void BindLoadedModels()
        {
            var masterDelegationViewModel = new MasterDelegationViewModel(_guildMembers);

            var masterDelegationView = _pageInstance.gameObject.GetComponent<MasterDelegationView>();
            masterDelegationView.Bind(masterDelegationViewModel);
        }
    }
}
