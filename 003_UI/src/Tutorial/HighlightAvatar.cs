/*
 * Moves a named avatar object and all its descendants onto the overlay layer for one tutorial
 * battle step, then puts each back on its earlier layer when the step finishes. Run records each
 * changed object's old layer in a dictionary, and Finish restores from that dictionary and then
 * drops it, so Finish must follow Run.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Tutorial
{
    [System.Serializable]
    public class HighlightAvatar : TutorialBattleAction
    {
        const string LAYER_NAME = "Avatar_Overlay";

        public string ParentGameObjectName;
        public string Path;

        /// <summary>
        /// Maps each changed object to its old layer. It is null before Run and again after Finish.
        /// </summary>
        Dictionary<GameObject, int> _originalLayers;

        public HighlightAvatar()
        {
            Type = TutorialActionType.BattleHighlightAvatar;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            _originalLayers = new Dictionary<GameObject, int>();
            // GetComponentsInChildren returns the root object too, so the root also changes layer.
            // Last turns the sequence into a single Unit after every object has been moved.
            return Observable.Return(ParentGameObjectName).Select(GameObject.Find)
                .Select(gameObj => gameObj.transform.Find(Path).gameObject).SelectMany(GetAllChildren)
                .Do(gameObj => _originalLayers.Add(gameObj, gameObj.layer))
                .Do(gameObj => gameObj.layer = LayerMask.NameToLayer(LAYER_NAME)).Last().AsUnitObservable();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            _originalLayers.ToList().ForEach(kv => kv.Key.layer = kv.Value);
            _originalLayers = null;
            return Observable.ReturnUnit();
        }

        /// <summary>
        /// Emits the parent and its active descendants, because GetComponentsInChildren skips
        /// inactive ones by default. A null parent gives an empty sequence.
        /// </summary>
        UniRx.IObservable<GameObject> GetAllChildren(GameObject parent)
        {
            return Observable.Return(parent).Where(p => p != null)
                .Select(gameObj => gameObj.GetComponentsInChildren<Transform>()).SelectMany(t => t.ToObservable())
                .Select(transform => transform.gameObject);
        }
    }
}
