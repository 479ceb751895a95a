/*
 * Turns a split row into a BGM volume and a frame count, and publishes the parsed instance to
 * subscribers when OnAction runs.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Avatar.AnimationAction
{
    public class AvatarBGMVolumeChangeAction : IAvatarAnimationAction
    {
        private const int INDEX_VOLUME = 1;
        private const int INDEX_FRAME_COUNT = 2;
        private const float DIVIDE_VALUE = 100f;

        private readonly Subject<AvatarBGMVolumeChangeAction> _subject = new Subject<AvatarBGMVolumeChangeAction>();

        public float Volume { get; private set; }
        public int FrameCount { get; private set; }

        public void OnAction()
        {
            _subject.OnNext(this);
        }

        public void Parse(List<string> splitData, Script_SpriteStudio_Root root, int partID)
        {
            // The volume field is a percentage, so "80" becomes 0.8; index 0 is not read here.
            Volume = float.Parse(splitData[INDEX_VOLUME]) / DIVIDE_VALUE;
            FrameCount = int.Parse(splitData[INDEX_FRAME_COUNT]);
        }

        /// <summary>
        /// The name in angle brackets is the method's own type parameter, so the as-cast yields
        /// null whenever the subject does not implement that IObservable type.
        /// </summary>
        public UniRx.IObservable<AvatarBGMVolumeChangeAction> GetObservable<AvatarBGMVolumeChangeAction>()
        {
            return _subject as UniRx.IObservable<AvatarBGMVolumeChangeAction>;
        }
    }
}
