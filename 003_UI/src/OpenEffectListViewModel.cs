/*
 * Holds the open effect entries shown by the effect list popup, together with a selected enhancer
 * type that starts at EnhancerType.All. The selection can be read once through SelectEnhancer or
 * watched through SelectEnhancerTypeObservable.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;

public class OpenEffectListViewModel : IOpenEffectListViewModel 
{
    public OpenEffectListViewModel(List<IOpenEffectViewModel> openEffectList)
    {
        // A UniRx ReactiveProperty replays its current value to each new subscriber, so anyone who
        // subscribes later receives All at once.
        _selectEnhancerProperty.Value = EnhancerType.All;

        OpenEffectList = openEffectList;
    }
    
    /// <summary>
    /// The ReactiveProperty is handed out as a plain IObservable, so callers can subscribe to it
    /// but cannot assign a new value.
    /// </summary>
    public IObservable<EnhancerType> SelectEnhancerTypeObservable
    {
        get
        {
            return _selectEnhancerProperty;
        }
    }
    
    public EnhancerType SelectEnhancer
    {
        get
        {
            return _selectEnhancerProperty.Value;
        }
    }
    
    public List<IOpenEffectViewModel> OpenEffectList { get; private set; }
    ReactiveProperty<EnhancerType> _selectEnhancerProperty = new ReactiveProperty<EnhancerType>();

}
