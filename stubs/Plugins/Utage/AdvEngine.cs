// Stand-in for the Utage adventure engine (namespace Utage): the engine. Booting from the imported
// scenarios reads the settings, lets the custom command managers register, and builds the commands
// of every scenario sheet; rows whose command starts with '*' are labels. Only the game's own
// commands are built (Utage's built-in commands and text lines are not part of this stand-in and are
// counted as skipped). Starting at a label runs its commands in order, one a frame, until the next
// label or the end of the sheet. A scenario run to its end raises OnEndScenario (Utage's scenario
// player's event, whose listeners the adventure prefab wires).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Utage
{
    public class AdvEngine : MonoBehaviour
    {
        private readonly AdvParamManager _param = new AdvParamManager();
        private readonly AdvGraphicManager _graphicManager = new AdvGraphicManager();
        private readonly AdvPage _page = new AdvPage();
        private AdvSettingDataManager _dataManager = new AdvSettingDataManager();
        private readonly Dictionary<string, List<AdvCommand>> _labels = new Dictionary<string, List<AdvCommand>>();
        private readonly List<AdvCommand> _executed = new List<AdvCommand>();

        private List<AdvCommand> _running;
        private int _runningIndex;
        private AdvCommand _waiting;

        public AdvParamManager Param
        {
            get { return _param; }
        }

        public AdvGraphicManager GraphicManager
        {
            get { return _graphicManager; }
        }

        public AdvPage Page
        {
            get { return _page; }
        }

        public AdvSettingDataManager DataManager
        {
            get { return _dataManager; }
        }

        public bool IsLoadEnd { get; private set; }

        public bool IsPlaying
        {
            get { return _running != null; }
        }

        public bool IsEndScenario { get; private set; }

        public UnityEvent OnEndScenario = new UnityEvent();

        public string CurrentLabel { get; private set; }

        // Rows whose command this stand-in does not build.
        public int SkippedCommandCount { get; private set; }

        public IList<AdvCommand> ExecutedCommands
        {
            get { return _executed.AsReadOnly(); }
        }

        public void BootFromImportData(AdvImportScenarios scenarios)
        {
            _dataManager = new AdvSettingDataManager();
            _labels.Clear();
            SkippedCommandCount = 0;
            foreach (var chapter in scenarios.Chapters)
            {
                foreach (var grid in chapter.SettingList)
                {
                    _dataManager.Read(grid);
                    _param.Read(grid);
                }
            }
            _graphicManager.Build(_dataManager.LayerSetting);

            // Custom command handlers are registered anew at each boot.
            AdvCommandParser.ClearHandlers();
            foreach (var manager in transform.root.GetComponentsInChildren<AdvCustomCommandManager>(true))
            {
                manager.OnBootInit();
            }

            foreach (var chapter in scenarios.Chapters)
            {
                foreach (var book in chapter.DataList)
                {
                    foreach (var grid in book.ImportGridList)
                    {
                        ParseGrid(grid);
                    }
                }
            }
            IsLoadEnd = true;
        }

        public void StartGame(string label)
        {
            List<AdvCommand> commands;
            if (label == null || !_labels.TryGetValue(label.TrimStart('*'), out commands))
            {
                Debug.LogError("Not found scenario label " + label);
                return;
            }
            CurrentLabel = label.TrimStart('*');
            Debug.Log("[Utage] scenario " + CurrentLabel);
            IsEndScenario = false;
            _running = commands;
            _runningIndex = 0;
            _waiting = null;
        }

        public void ClearOnEnd()
        {
            foreach (var manager in transform.root.GetComponentsInChildren<AdvCustomCommandManager>(true))
            {
                manager.OnClear();
            }
            _running = null;
        }

        private void ParseGrid(StringGrid grid)
        {
            grid.InitLink();
            List<AdvCommand> current = null;
            for (int i = 1; i < grid.Rows.Count; i++)
            {
                var row = grid.Rows[i];
                if (row.IsEmpty)
                {
                    continue;
                }
                string id = row.ParseCellOptional(AdvColumnName.Command.QuickToString(), string.Empty).Trim();
                if (id.StartsWith("*"))
                {
                    current = new List<AdvCommand>();
                    _labels[id.Substring(1)] = current;
                    continue;
                }
                var command = id.Length == 0 ? null : AdvCommandParser.CreateCommand(id, row, _dataManager);
                if (command == null)
                {
                    SkippedCommandCount++;
                    continue;
                }
                if (current == null)
                {
                    // Commands before the first label belong to the sheet's own name.
                    current = new List<AdvCommand>();
                    _labels[grid.Name ?? string.Empty] = current;
                }
                current.Add(command);
            }
        }

        private void Update()
        {
            if (_running == null)
            {
                return;
            }
            if (_waiting != null)
            {
                if (_waiting.Wait(this))
                {
                    return;
                }
                _waiting = null;
            }
            if (_runningIndex >= _running.Count)
            {
                _running = null;
                IsEndScenario = true;
                OnEndScenario.Invoke();
                return;
            }
            var command = _running[_runningIndex++];
            command.DoCommand(this);
            _executed.Add(command);
            _waiting = command;
        }
    }
}
