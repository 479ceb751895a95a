/*
 * Limits a multi-line InputField to a set number of lines whenever Check is called. Check removes
 * tabs, drops blank lines, and joins text past the last allowed line onto that line. With a
 * one-line limit, a trailing newline strips every newline and ends editing. If the text ends up
 * empty, it is replaced by the text captured in Start.
 */
using System;
using System.Linq;
using UnityEngine;
using Vexe.Runtime.Extensions;

public class ReplaceInputLinefeed : MonoBehaviour
{
    private string defaultText;

    [SerializeField] private int _lineMax;
    /// <summary>
    /// This is the index of the last line that may still end in a newline. _lineMax 3 gives 2, and
    /// 1 or less gives 0, which is the single-line mode.
    /// </summary>
    private int LineMax { get{ return Mathf.Max(0, _lineMax-1); } }
    // Use this for initialization
    void Start ()
    {
        var inputField = GetComponent<UnityEngine.UI.InputField>();
        inputField.lineType = UnityEngine.UI.InputField.LineType.MultiLineNewline;
        defaultText = inputField.text;
    }
    
    // チェック
    public void Check()
    {
        var inputField = GetComponent<UnityEngine.UI.InputField>();
        
        if (inputField == null)
        {
            return;
        }
        
        if (string.IsNullOrEmpty(inputField.text))
        {
            return;
        }
        
        // タブは全て消す
        inputField.text = inputField.text.Replace("\t", string.Empty);
        string newString = inputField.text;
        
        // 改行で分割する
        string[] splitarray = new string[] { Environment.NewLine };
        
        // 1行のみの場合、改行が入力されたら改行文字をすべて削除して入力を終える
        if (LineMax == 0)
        {
            if (newString.EndsWith(Environment.NewLine))
            {
                inputField.text = inputField.text.Replace(Environment.NewLine, string.Empty);
                inputField.DeactivateInputField();
                return;
            }
        }
        
        // With _lineMax 2, lines a, b and c rebuild as "a", a newline, then "bc", because only
        // index 0 gets a newline. If no part remains, newString keeps the tab-stripped text.
        string[] strarray = newString.Split(splitarray, StringSplitOptions.RemoveEmptyEntries);
        strarray
            .Select((part, index) => new {part = part, index = index})
            .Foreach(x => 
            {
                if (x.index == 0)
                {
                    newString = string.Empty;
                }
 
                // 行置換
                newString += x.part;
 
                // 最大行以降は改行を付けない
                if (x.index < LineMax)
                {
                    newString += Environment.NewLine;
                }
            });
 
        inputField.text = newString;
        if (inputField.text.Length == 0)
        {
            inputField.text = defaultText;
        }
    }
}
