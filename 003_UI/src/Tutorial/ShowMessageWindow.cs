/*
 * Shows a list of tutorial messages in the generic message popup and completes when the popup's
 * ShowMessageWindow observable does. Run turns the serialized MessageData list into Message
 * objects, binds them, and attaches one-shot handlers to the popup's Open event before starting
 * the transition. Those handlers can shift the left or right character image sideways and can
 * highlight the text window. The shift works by putting a new RectTransform between a character
 * image and its parent and moving that wrapper instead of the image. Finish clears highlights only
 * when EnsureTextWindowForeground is set.
 */
using Program.Scripts.Domains.MessageWindow;
using System.Linq;
using UniRx;
using UnityEngine;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Parts;

namespace Tutorial
{
    [System.Serializable]
    public class ShowMessageWindow : TutorialAction
    {
        /// <summary>
        /// Scene object names looked up by exact match. GameObject.Find and Transform.Find return
        /// null when no name matches.
        /// </summary>
        const string MESSAGE_WINDOW_NAME = "MessageWindowBase";
        const string CHARACTER_PARENT = "SubPageBase";
        const string LEFT_CHARACTER_NAME = "PageInnerCharaImage_Up1";
        const string RIGHT_CHARACTER_NAME = "PageInnerCharaImage_Up0";
        const string INTERMEDIATE_OBJECT_NAME = "IntermediateObject";

        /// <summary>
        /// Serialized per-message data, copied field for field into a Message in Run.
        /// </summary>
        [System.Serializable]
        public class MessageData
        {
            public string title;
            [TextArea(1, 20)] public string body;
            public string leftCharacterResourceId;
            public string rightCharacterResourceId;
            public string centerCharacterResourceId;
            public string voiceResourceId;
            public bool flipLeftCharacter;
            public bool flipRightCharacter;
            public bool flipCenterCharacter;
        }

        public System.Collections.Generic.List<MessageData> Messages;
        /// <summary>
        /// When set, the window is highlighted on open, and Finish clears all highlights.
        /// </summary>
        public bool EnsureTextWindowForeground;
        /// <summary>
        /// Horizontal shifts in anchored-position units. A value of zero disables the matching
        /// handler.
        /// </summary>
        public int OffsetLeftCharacterX;
        public int OffsetRightCharacterX;

        public ShowMessageWindow()
        {
            Type = TutorialActionType.ShowMessageWindow;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel)
        {
            var transition = PopupController.Instance.GetTransition<GenericMessageWindowTransition>();
            transition.Bind(Messages.Select(data =>
                new Message(data.title, data.body, data.leftCharacterResourceId, data.rightCharacterResourceId,
                    data.centerCharacterResourceId, data.voiceResourceId, data.flipLeftCharacter,
                    data.flipRightCharacter, data.flipCenterCharacter)).ToList());
            // Each handler runs at most once, on the first Open event that comes while its setting
            // is nonzero or true.
            transition.TransitionEvent
                .Where(_ => OffsetLeftCharacterX != 0)
                .Where(evnt => evnt == PopupTransition.Event.Open)
                .First()
                .Subscribe(_ => OffsetLeftCharacter(viewModel));
            transition.TransitionEvent
                .Where(_ => OffsetRightCharacterX != 0)
                .Where(evnt => evnt == PopupTransition.Event.Open)
                .First()
                .Subscribe(_ => OffsetRightCharacter(viewModel));
            transition.TransitionEvent
                .Where(_ => EnsureTextWindowForeground)
                .Where(evnt => evnt == PopupTransition.Event.Open)
                .First()
                .Subscribe(_ => viewModel.HighlightViewModels.Add(new HighlightViewModel(MESSAGE_WINDOW_NAME)));
            // The handlers are attached before the transition starts, so they are already
            // listening when Open is raised.
            TransitionController.Instance.Transition(transition);
            return transition.ShowMessageWindow();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel)
        {
            // Clear removes every highlight on the view model, not only the window's.
            if (EnsureTextWindowForeground)
            {
                viewModel.HighlightViewModels.Clear();
            }

            return UniRx.Observable.ReturnUnit();
        }

        void OffsetLeftCharacter(TutorialViewModel viewModel)
        {
            GameObject gameObject = GameObject.Find(CHARACTER_PARENT).transform.Find(LEFT_CHARACTER_NAME).gameObject;
            OffsetCharacter(gameObject, viewModel, OffsetLeftCharacterX);
        }

        void OffsetRightCharacter(TutorialViewModel viewModel)
        {
            GameObject gameObject = GameObject.Find(CHARACTER_PARENT).transform.Find(RIGHT_CHARACTER_NAME).gameObject;
            OffsetCharacter(gameObject, viewModel, OffsetRightCharacterX);
        }

        /// <summary>
        /// Only the wrapper moves, so the character's own anchoredPosition is unchanged. For
        /// example, an offset of 40 adds (40, 0) to the wrapper's position, which starts as a copy
        /// of the parent's.
        /// </summary>
        void OffsetCharacter(GameObject character, TutorialViewModel viewModel, int offset)
        {
            GameObject intermediateGameObject = AppendToIntermediateGameObject(character);
            intermediateGameObject.GetComponent<RectTransform>().anchoredPosition += new Vector2(offset, 0);
        }

        /// <summary>
        /// Adds a new object, named with the prefix plus the character's name, between the
        /// character and its old parent. Sibling index 0 puts it first among the parent's children,
        /// so Unity UI draws it behind the later siblings.
        /// </summary>
        GameObject AppendToIntermediateGameObject(GameObject gameObject)
        {
            var intermediateGameObject = new GameObject(INTERMEDIATE_OBJECT_NAME + gameObject.name);
            var rectTransform = intermediateGameObject.AddComponent<RectTransform>();
            var parent = gameObject.transform.parent;
            intermediateGameObject.transform.SetParent(parent);
            intermediateGameObject.transform.SetSiblingIndex(0);
            var parentRectTransform = parent.gameObject.GetComponent<RectTransform>();
            // The wrapper copies the parent's scale, anchored position and size, and
            // OffsetCharacter then shifts it from that starting point.
            rectTransform.localScale = parentRectTransform.localScale;
            rectTransform.anchoredPosition = parentRectTransform.anchoredPosition;
            rectTransform.sizeDelta = parentRectTransform.sizeDelta;
            // SetParent keeps the world position by default, so the character stays in place on
            // screen until the wrapper is shifted.
            gameObject.transform.SetParent(intermediateGameObject.transform);
            return intermediateGameObject;
        }
    }
}
