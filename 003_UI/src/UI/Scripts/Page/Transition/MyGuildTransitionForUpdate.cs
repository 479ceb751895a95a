/*
 * Fetches the current guild, then looks up the router's MyGuildTransition, hands it that guild and
 * lets it do the loading, binding and page creation. This transition takes the delegate's page
 * instance as its own. LoadAsync must finish first, because the delegate is only found inside the
 * guild callback.
 */
using System.Collections;
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Guild;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Page.Transition
{
    public class MyGuildTransitionForUpdate : UI.Scripts.PageTransitions.PageTransition
    {
        IGuild _guild;
        MyGuildTransition _trasition;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            
            yield return GuildComponent
                .Instance
                .GetCurrentGuild()
                .StartAsCoroutine(
                    guild =>
                    {
                        _guild = guild;
                        _trasition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<MyGuildTransition>();
                        _trasition.SetGuild(_guild);
                    }
                );

            // The delegate's load runs only after the callback has given it the guild, because its
            // member and history requests read that guild's ID.
            yield return _trasition.LoadAsync();
            
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            _trasition.BindLoadedModels();
        }

        public override void InstantiatePage(Transform parent)
        {
            _trasition.InstantiatePage(parent);
            // Takes the delegate's page so that this transition's own _pageInstance points to the
            // same object.
            _pageInstance = _trasition.PageInstance;
        }
    }
}
