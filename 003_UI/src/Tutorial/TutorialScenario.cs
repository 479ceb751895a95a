/*
 * Asset holding the tutorial's steps as a list, set in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tutorial
{
    public class TutorialScenario : ScriptableObject
    {
        #pragma warning disable 0414

        public List<TutorialStep> Steps;

        #pragma warning restore 0414
    }
}
