/*
 * Shows AP before and after a recovery as two texts, CurrentAP and NewAP, each written in its
 * default ToString format.
 */
using UI.Scripts.Interfaces.Common;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Common
{
    public class BeforeAndAfterRecoveryApView : MonoBehaviour
    {
        [SerializeField] private Text _beforeApNumberText;
        [SerializeField] private Text _afterApNumberText;
        
        public void Bind(IBeforeAndAfterRecoveryApViewModel viewModel)
        {
            _beforeApNumberText.text = viewModel.CurrentAP.ToString();
            _afterApNumberText.text = viewModel.NewAP.ToString();
        }
    }
}
