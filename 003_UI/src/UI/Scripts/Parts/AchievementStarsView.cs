/*
 * Shows achievement completion as star images, driven by a view model's status list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Parts;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
	public class AchievementStarsView : MonoBehaviour
    {
        [SerializeField, Header("星を表している画像のUnityのクラスの配列")]
        private List<Image> _stars;

        public void Bind(IAchievementStarsViewModel viewModel)
        {
            _stars.ForEach(star =>
            {
                star.enabled = false;
            });

            // Only min(star count, status count) entries are applied. With 3 stars and 5 statuses
            // the extra statuses are ignored; with 5 stars and 2 statuses, stars 2 to 4 stay
            // hidden from the loop above.
            Enumerable.Range(0, Math.Min(_stars.Count, viewModel.AchievementsCompletedStatus.Count)).ToList().ForEach(i =>
            {
                _stars[i].enabled = viewModel.AchievementsCompletedStatus[i];
            });            
        }
    }
}
