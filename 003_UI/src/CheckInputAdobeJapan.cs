/*
 * Checks whether the input field's text is an Adobe-Japan string and shows the check result in a
 * text label.
 */
using UI.Scripts.Common;
using UnityEngine;
using UnityEngine.UI;

public class CheckInputAdobeJapan : MonoBehaviour
{
    /// <summary>
    /// 判定結果を表示するTrue/Falseというテキスト
    /// </summary>
    public Text _textResult;
    /// <summary>
    /// テキスト入力欄
    /// </summary>
    public InputField _inputField;
    
    /// <summary>
    /// アドビ判定
    /// </summary>
    public void CheckInputIsAdobeJapan1()
    {
        // Writes the literal word True or False.
        _textResult.text = CheckUserInput.Instance.DetectIsAdobeJapanString(_inputField.text) ? "True" : "False";
    }
}
