/*
 * Keeps the game start button hidden until the auth state reaches Authenticated or
 * NoRegisterdUser, then shows it; the subscription ends with this component.
 */
using System;
using Program.Scripts.Components.Auth;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Top
{
    public class TopViewModel : MonoBehaviour
    {
        [SerializeField]
        private GameObject _gameStartButton;

        private void Start()
        {
            _gameStartButton.SetActive(false);
            
            var authComponent = AuthComponentFactory.GetInstance();
            authComponent.State.Where(state => state == AuthState.Authenticated || state == AuthState.NoRegisterdUser)
                .Subscribe(_ => {
                    _gameStartButton.SetActive(true);
                }).AddTo(this);
        }
    }
}
