using UI.Scripts.Parts.BattleStatusDetailGroupNode;
using UniRx;

namespace UI.Scripts.Parts.BattleStatusDetail
{
    /// <summary>
    /// A party slot in the status detail window: the unit it holds, or null while it is empty.
    /// </summary>
    public class BattleStatusDetailParam
    {
        public BattleStatusDetailParam(IObservable<BattleStatusDetailGroupParam> onUpdateGroupAsObservable)
        {
            OnUpdateGroupAsObservable = onUpdateGroupAsObservable;
        }

        public IObservable<BattleStatusDetailGroupParam> OnUpdateGroupAsObservable { get; private set; }
    }
}
