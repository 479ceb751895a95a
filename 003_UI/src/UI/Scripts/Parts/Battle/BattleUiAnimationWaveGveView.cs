/*
 * Holds named handlers for the GvE wave presentation. Every method body is empty, so calling any
 * of them leaves the view unchanged.
 */
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts.Battle
{
    public class BattleUiAnimationWaveGveView : MonoBehaviour
    {
        public void OnAppearanceBattleGveNormal()
        {
        }

        public void OnAppearanceBattleUnitStatus()
        {
        }

        public void OnAppearanceTimeline()
        {
        }

        public void OnAppearanceTimelineThumbnail()
        {
        }

        public void HideBattleUnitStatus()
        {
        }

        public void HideTimelineThumbnail()
        {
        }

        public void HideTimeline()
        {
        }

        public void OnUpdateWaveCount()
        {
        }
    }
}
