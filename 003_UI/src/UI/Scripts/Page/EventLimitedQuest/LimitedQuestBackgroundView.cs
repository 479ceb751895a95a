/*
 * Displays a limited-quest background by giving the ImageViewAbstract base the sprites loaded
 * through LimitedQuestBackgroundImageLoader.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Parts;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Page.EventLimitedQuest
{
    public class LimitedQuestBackgroundView : ImageViewAbstract
    {
        protected override IObservable<Sprite> LoadImage(string resourceID)
        {
            return LimitedQuestBackgroundImageLoader.Load(resourceID);
        }
    }
}
