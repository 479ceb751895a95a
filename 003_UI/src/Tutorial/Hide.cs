/*
 * A tutorial step that deactivates the scene object with the given name on Run; Finish does
 * nothing, so the object stays hidden.
 */
using System;
using UniRx;
using UnityEngine;

namespace Tutorial
{
    [Serializable]
    public class Hide : TutorialAction
    {
        public string GameObjectName;

        public Hide()
        {
            Type = TutorialActionType.Hide;
        }

        public override IObservable<Unit> Run(TutorialViewModel viewModel)
        {
            // If the name is null or no object matches, FirstOrDefault still emits one Unit, so
            // the step never waits.
            return Observable.Return(GameObjectName)
                .Where(name => name != null)
                .Select(GameObject.Find)
                .Where(gameObj => gameObj != null)
                .Do(gameObj => gameObj.active = false)
                .AsUnitObservable()
                .FirstOrDefault();
        }

        public override IObservable<Unit> Finish(TutorialViewModel viewModel)
        {
            return Observable.ReturnUnit();
        }
    }
}
