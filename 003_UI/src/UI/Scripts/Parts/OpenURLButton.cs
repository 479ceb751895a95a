/*
 * Opens the URL set in the inspector when the button is clicked, for as long as this component
 * lives.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class OpenURLButton : ButtonController
    {
        [SerializeField] Button _openURLButton;
        [SerializeField] string _openURL;
        private void Start()
        {
            _openURLButton.OnClickAsObservable().Subscribe(_ => { Application.OpenURL(_openURL); }).AddTo(this);
        }
    }
}
