/*
 * Base card view whose generic Bind does nothing unless overridden.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.Parts
{
    public class CardView : MonoBehaviour
    {
        public virtual void Bind<T>(T viewModel) where T : ICardViewModel { }
    }
}
