// Stand-in for CRI Mana, the CriWare movie player (namespace CriMana). Nothing is decoded or shown:
// the player keeps the files, mode, speed and pause it is given and moves through the real player's
// states on each Update: preparing takes a few updates, and a playing file ends on the update after
// it starts (the next appended file follows; with loop on, the list starts over). A missing file
// puts the player in Error.
using System.Collections.Generic;
using System.IO;

namespace CriMana
{
    /// <summary>
    /// Keeps the file list and settings it is given and steps through the player's states on each
    /// Update without decoding anything. Unlike CRI Mana, a playing file ends one Update after it
    /// starts, whatever its length.
    /// </summary>
    public struct EventPoint
    {
        public string cueName;
        public ulong time;
    }

    public class Player
    {
        public enum Status
        {
            Stop,
            Dechead,
            WaitPrep,
            Prep,
            Ready,
            Playing,
            PlayEnd,
            Error,
            StopProcessing,
        }

        public enum SetMode
        {
            New,
            Append,
        }

        public delegate void CuePointCallback(ref EventPoint eventPoint);

        /// <summary>
        /// This stub never invokes the callback, unlike CRI Mana, which calls it as playback passes
        /// a cue point.
        /// </summary>
        public CuePointCallback cuePointCallback;

        private readonly List<string> _files = new List<string>();
        private int _playingIndex;
        private bool _startRequested;
        private bool _paused;
        private bool _loop;
        private float _speed = 1f;
        private float _bufferingTime;

        public Status status { get; private set; }

        public IList<string> Files
        {
            get { return _files.AsReadOnly(); }
        }

        public float Speed
        {
            get { return _speed; }
        }

        public float BufferingTime
        {
            get { return _bufferingTime; }
        }

        public bool IsLooping
        {
            get { return _loop; }
        }

        /// <summary>
        /// The binder is ignored, the file is not checked and the result is always true; a missing
        /// first file only shows as Error once Prepare runs.
        /// </summary>
        public bool SetFile(object binder, string moviePath, SetMode setMode = SetMode.New)
        {
            if (setMode == SetMode.New)
            {
                _files.Clear();
                _playingIndex = 0;
            }
            _files.Add(moviePath);
            return true;
        }

        public void SetBufferingTime(float sec)
        {
            _bufferingTime = sec;
        }

        public void SetSpeed(float speed)
        {
            _speed = speed;
        }

        public void Loop(bool sw)
        {
            _loop = sw;
        }

        public void Prepare()
        {
            if (status == Status.Stop || status == Status.PlayEnd || status == Status.Error)
            {
                _playingIndex = 0;
                status = FirstFileExists() ? Status.Dechead : Status.Error;
            }
        }

        public void Start()
        {
            _startRequested = true;
            if (status == Status.Ready)
            {
                status = Status.Playing;
            }
            else
            {
                Prepare();
            }
        }

        public void Stop()
        {
            _startRequested = false;
            if (status != Status.Stop)
            {
                status = Status.StopProcessing;
            }
        }

        public void Pause(bool sw)
        {
            _paused = sw;
        }

        public bool IsPaused()
        {
            return _paused;
        }

        public void Update()
        {
            switch (status)
            {
                case Status.Dechead:
                    status = Status.WaitPrep;
                    break;
                case Status.WaitPrep:
                    status = Status.Prep;
                    break;
                case Status.Prep:
                    status = _startRequested ? Status.Playing : Status.Ready;
                    break;
                case Status.Playing:
                    if (_paused || _speed <= 0f)
                    {
                        break;
                    }
                    _playingIndex++;
                    if (_playingIndex < _files.Count)
                    {
                        break;
                    }
                    if (_loop)
                    {
                        _playingIndex = 0;
                        break;
                    }
                    _startRequested = false;
                    status = Status.PlayEnd;
                    break;
                case Status.StopProcessing:
                    status = Status.Stop;
                    break;
            }
        }

        private bool FirstFileExists()
        {
            return _files.Count > 0 && !string.IsNullOrEmpty(_files[0]) && File.Exists(_files[0]);
        }
    }
}
