using System;
using System.Collections.Generic;
using System.Linq;
using Picker;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Start
{
    public sealed class RunResult
    {
        // The pages shown, in order (their transitions' class names).
        public readonly List<string> Pages = new List<string>();

        public readonly List<string> Popups = new List<string>();

        public int Frames;

        // Inputs whose object never showed up (or never took the input).
        public int InputsLeft;
    }

    /// <summary>
    /// The run: settings, the scenes' builders, the first scene, then frames, delivering the player's
    /// input in order once each input's object is there and the game has settled.
    /// </summary>
    public static class GameRun
    {
        // Frames an input's object must stay ready before it is pressed: the code's own waits (an
        // opening popup, a page that is still binding) are over by then.
        private const int SETTLE_FRAMES = 10;

        public static RunResult Run(StartOptions options, string serverUrl)
        {
            EngineLoop.Reset();
            Settings.Apply(serverUrl);
            Scenes.RegisterAll();

            var result = new RunResult();
            var watcher = new Watcher(result);
            Action check = watcher.Check;
            EngineLoop.FrameUpdate += check;
            try
            {
                SceneManager.LoadScene(options.Scene);
                Step(result);
                // The game turns the log off for players (AuthController.Initialize); the start prints it.
                Debug.unityLogger.logEnabled = true;
                if (options.Scene == Scenes.FIRST_SCENE)
                {
                    Scenes.OpenFirstPage();
                }

                var left = new Queue<InputStep>(options.Inputs);
                while (left.Count > 0)
                {
                    var input = left.Peek();
                    if (!WaitUntilReady(input, options.FramesPerInput, result) || !Deliver(input, result))
                    {
                        Console.WriteLine("[start] gave up on input: " + input);
                        break;
                    }
                    left.Dequeue();
                }
                result.InputsLeft = left.Count;

                for (var i = 0; i < options.Frames && !Reached(options, result); i++)
                {
                    Step(result);
                }
            }
            finally
            {
                EngineLoop.FrameUpdate -= check;
            }
            return result;
        }

        private static bool Reached(StartOptions options, RunResult result)
        {
            return options.UntilPage != null && result.Pages.Count > 0 && result.Pages[result.Pages.Count - 1] == options.UntilPage;
        }

        private static void Step(RunResult result)
        {
            EngineLoop.RunFrame();
            result.Frames++;
        }

        private static bool WaitUntilReady(InputStep input, int maxFrames, RunResult result)
        {
            var ready = 0;
            for (var i = 0; i < maxFrames; i++)
            {
                ready = IsReady(input) ? ready + 1 : 0;
                if (ready > SETTLE_FRAMES)
                {
                    return true;
                }
                Step(result);
            }
            return false;
        }

        // The object at a path; "Name[1]/Button" takes the second of the active children so named.
        private static GameObject Find(string path)
        {
            var open = path.LastIndexOf('[');
            var close = open < 0 ? -1 : path.IndexOf(']', open);
            var slash = open < 0 ? -1 : path.LastIndexOf('/', open);
            if (close < 0 || slash < 0)
            {
                return GameObject.Find(path);
            }
            var parent = Find(path.Substring(0, slash));
            int index;
            if (parent == null || !int.TryParse(path.Substring(open + 1, close - open - 1), out index))
            {
                return null;
            }
            var name = path.Substring(slash + 1, open - slash - 1);
            var found = Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).gameObject)
                .Where(child => child.name == name && child.activeInHierarchy).Skip(index).FirstOrDefault();
            var rest = path.Substring(close + 1).TrimStart('/');
            if (found == null || rest.Length == 0)
            {
                return found;
            }
            var target = found.transform.Find(rest);
            return target != null && target.gameObject.activeInHierarchy ? target.gameObject : null;
        }

        private static bool IsReady(InputStep input)
        {
            if (input.Key != null)
            {
                return true;
            }
            var go = Find(input.Path);
            if (go == null)
            {
                return false;
            }
            if (input.IsSelecting)
            {
                return Choices(go).Count > input.Index;
            }
            var selectable = go.GetComponent<Selectable>();
            return selectable == null || selectable.IsInteractable();
        }

        // What a selection chooses from: a picker's shown items, or a toggle group's toggles, in order.
        private static List<Component> Choices(GameObject go)
        {
            var picker = go.GetComponent<PickerScrollRect>();
            if (picker != null)
            {
                return picker.content == null ? new List<Component>() : picker.content.GetComponentsInChildren<PickerItem>()
                    .Where(item => item.transform.parent == picker.content).Cast<Component>().ToList();
            }
            var group = go.GetComponent<ToggleGroup>();
            if (group != null)
            {
                return go.GetComponentsInChildren<Toggle>().Where(toggle => toggle.group == group).Cast<Component>().ToList();
            }
            return new List<Component>();
        }

        private static bool Deliver(InputStep input, RunResult result)
        {
            if (input.Key != null)
            {
                // Down for one frame, then up, as the engine's Input reports a key.
                Console.WriteLine("[input] " + input);
                Input.PressKey(input.Key.Value);
                Step(result);
                Input.ReleaseKey(input.Key.Value);
                return true;
            }
            var go = Find(input.Path);
            if (input.Method != null)
            {
                return Call(go, input);
            }
            if (input.Show)
            {
                // The texts shown under the object, in the order of its children (a list's items in order).
                var texts = go.GetComponentsInChildren<Text>().Where(text => !string.IsNullOrEmpty(text.text)).Select(text => text.text);
                Console.WriteLine("[show] " + input.Path + ": " + string.Join(" | ", texts));
                return true;
            }
            Console.WriteLine("[input] " + input);
            if (input.IsSelecting)
            {
                var choice = Choices(go)[input.Index];
                var picker = go.GetComponent<PickerScrollRect>();
                if (picker != null)
                {
                    // A swipe that lets go over the item: the picker scrolls to it and reports it selected.
                    picker.ScrollTo((PickerItem)choice);
                }
                else
                {
                    ((Toggle)choice).isOn = true;
                }
                return true;
            }
            if (input.IsTyping)
            {
                var field = go.GetComponent<InputField>();
                if (field == null)
                {
                    return false;
                }
                // Typing, as a keyboard does it: focus, the text, then the end of the edit.
                field.ActivateInputField();
                field.text = input.Text;
                field.DeactivateInputField();
                return true;
            }
            // A tap: down, up and click, each to the first object from the target up that handles it.
            var pointer = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
            pointer.pointerPress = go;
            // Delivered when any of them is handled: a press trigger takes down and up, not click.
            var down = ExecuteEvents.ExecuteHierarchy(go, pointer, ExecuteEvents.pointerDownHandler);
            var up = ExecuteEvents.ExecuteHierarchy(go, pointer, ExecuteEvents.pointerUpHandler);
            var click = ExecuteEvents.ExecuteHierarchy(go, pointer, ExecuteEvents.pointerClickHandler);
            return down != null || up != null || click != null;
        }

        // The inspector's button for a method of one of the object's scripts, its fields typed in.
        private static bool Call(GameObject go, InputStep input)
        {
            foreach (var script in go.GetComponents<MonoBehaviour>())
            {
                var method = script.GetType().GetMethod(input.Method,
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (method == null || method.GetParameters().Length != input.Arguments.Length)
                {
                    continue;
                }
                Console.WriteLine("[input] " + input);
                var parameters = method.GetParameters();
                var values = new object[parameters.Length];
                for (var i = 0; i < values.Length; i++)
                {
                    values[i] = Convert.ChangeType(input.Arguments[i], parameters[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
                }
                try
                {
                    method.Invoke(script, values);
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    // The editor logs what the method throws.
                    Debug.LogException(e.InnerException);
                }
                return true;
            }
            return false;
        }
    }
}
