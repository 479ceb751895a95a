// Stand-in for the Unity engine (UnityEngine): AsyncOperation, finished by the frame loop (scene loads,
// web requests, asset loads). A coroutine can yield it; completed fires on the main thread.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private Action<AsyncOperation> _completed;

        public AsyncOperation()
        {
            allowSceneActivation = true;
        }

        public bool isDone { get; private set; }

        public float progress { get; private set; }

        public int priority { get; set; }

        public bool allowSceneActivation { get; set; }

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (isDone)
                {
                    value(this);
                }
                else
                {
                    _completed += value;
                }
            }
            remove { _completed -= value; }
        }

        internal void SetProgress(float value)
        {
            progress = value;
        }

        internal void Complete()
        {
            if (isDone)
            {
                return;
            }
            progress = 1f;
            isDone = true;
            var handler = _completed;
            _completed = null;
            if (handler != null)
            {
                handler(this);
            }
        }

        // Finishes on a later frame, as Unity's loads do.
        internal void CompleteNextFrame()
        {
            EngineLoop.Post(Complete);
        }
    }
}
