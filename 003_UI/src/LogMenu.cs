/*
 * Mirrors Unity log messages into a UI text when _logging is enabled in the inspector: Awake
 * subscribes to the global log event and OnDestroy removes the handler. Start creates the
 * BattleSimulationResult folder, relative to the working directory, if it is missing, and empties
 * the text and the list of seen messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class LogMenu : MonoBehaviour
{
    [SerializeField] private Text _logText;

    private string _currentFile;
    [SerializeField] private bool _logging = false;
    /// <summary>
    /// Messages already received; each distinct text is handled only once.
    /// </summary>
    private List<string> _logList = new List<string>();

    private void Start()
    {
        if (!Directory.Exists("BattleSimulationResult"))
        {
            Directory.CreateDirectory("BattleSimulationResult");
        }

        ClearLog();
    }

    private void Awake()
    {
        // _logging is read here and in OnDestroy, so changing it in between can leave the handler
        // attached.
        if (!_logging)
        {
            return;
        }

        Application.logMessageReceived += OnLogMessage;
    }

    private void OnDestroy()
    {
        if (!_logging)
        {
            return;
        }

        Application.logMessageReceived -= OnLogMessage;
    }

    /// <summary>
    /// Skips warnings, empty messages and repeats; errors are recorded as seen but not added to the
    /// text.
    /// </summary>
    private void OnLogMessage(string log, string stackTrace, LogType type)
    {
        if (type == LogType.Warning)
        {
            return;
        }

        if (string.IsNullOrEmpty(log))
        {
            return;
        }

        if (_logList.Contains(log))
        {
            return;
        }

        _logList.Add(log);

        var debugLogText = log;
        //エラーの場合はログＴ･ストを表示しない
        if (type != LogType.Error)
        {
            _logText.text += log + Environment.NewLine;
            debugLogText += Environment.NewLine + stackTrace;
        }
    }

    private void ClearLog()
    {
        _logText.text = string.Empty;
        _logList.Clear();
    }

    public void MakeLogFile(int count)
    {
        if (!_logging)
        {
            return;
        }
    }
}
