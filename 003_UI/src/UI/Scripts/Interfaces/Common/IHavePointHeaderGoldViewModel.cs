/*
 * Exposes only an integer gold change observable, which IHavePointHeaderAViewModel also declares.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Common
{
    public interface IHavePointHeaderGoldViewModel
    {
        IObservable<int> ChangeGoldAsObservable { get; }
    }
}
