/*
 * Contract for an avatar animation action: Parse reads the split data for a SpriteStudio root and
 * part ID before the action runs, OnAction starts it, and GetObservable exposes its events.
 */
using System.Collections.Generic;
using UniRx;


namespace BattleStage.Scripts.Avatar.AnimationAction
{
    public interface IAvatarAnimationAction
    {
        /// <summary>
        /// 実行前に行うパース処理
        /// </summary>
        void Parse(List<string> splitData, Script_SpriteStudio_Root root, int partID);

        /// <summary>
        /// アクション開始時に実行される処理
        /// </summary>
        void OnAction();

        /// <summary>
        /// イベントを購読
        /// </summary>
        IObservable<T> GetObservable<T>();
    }
}
