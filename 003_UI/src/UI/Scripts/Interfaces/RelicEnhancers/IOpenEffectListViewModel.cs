/*
 * Lists the opened effects and gives the chosen EnhancerType both as a current value and as a
 * stream of selections.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.RelicEnhancers
{
    public interface IOpenEffectListViewModel
    {
        public IObservable<EnhancerType> SelectEnhancerTypeObservable { get; }
        public List<IOpenEffectViewModel> OpenEffectList { get; }
        public EnhancerType SelectEnhancer { get; }
    }
}
