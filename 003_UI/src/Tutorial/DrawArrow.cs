/*
 * A tutorial step that shows an arrow icon by acting as its own arrow view model, adding itself to
 * the view model's arrow list on Run and removing itself on Finish.
 */
using System;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;

namespace Tutorial
{
    [Serializable]
    public class DrawArrow : TutorialAction, IArrowIconViewModel
    {
        [SerializeField] private string _target;
        [SerializeField] private string _path;
        [SerializeField] private int _rotation;
        [SerializeField] private Vector2 _offset;

        public DrawArrow()
        {
            Type = TutorialActionType.DrawArrow;
        }

        /// <summary>
        /// Sets only target and rotation; path and offset stay at their defaults.
        /// </summary>
        public DrawArrow(string target, int rotation = 0)
        {
            _target = target;
            _rotation = rotation;
        }

        public string Target => _target;
        public string Path => _path;
        public int Rotation => _rotation;
        public Vector2 Offset => _offset;

        public override IObservable<Unit> Run(TutorialViewModel viewModel)
        {
            viewModel.ArrowIconViewModels.Add(this);
            return Observable.Return(Unit.Default);
        }

        public override IObservable<Unit> Finish(TutorialViewModel viewModel)
        {
            viewModel.ArrowIconViewModels.Remove(this);
            // Completion waits for the next frame, so the following step starts a frame after the
            // arrow is removed.
            return Observable.NextFrame().AsUnitObservable();
        }
    }
}
