/*
 * Holds a dropdown, a button and a list of page transitions for debug navigation; Start does
 * nothing, so no behaviour is attached to these fields here.
 */
using System.Collections.Generic;
using UI.Scripts.PageTransitions;
using UnityEngine;
using UnityEngine.UI;
using Dropdown = UnityEngine.UI.Dropdown;

namespace UI.Scripts.Debugger
{
    /// <summary>
    ///     デバッグ用遷移を行うクラス。
    /// </summary>
    public class DebugTransition : MonoBehaviour
    {
        [SerializeField] private Dropdown _dropdown;
        [SerializeField] private Button _transitionButton;
        private List<PageTransition> _pageTransitionList;
        
        void Start()
        {
        }
    }
}
