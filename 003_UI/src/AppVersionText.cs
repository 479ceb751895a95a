using Program.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// TitleSceneバージョンテキスト表示クラス
/// </summary>
[RequireComponent(typeof(Text))]
public class AppVersionText : MonoBehaviour
{
    /// <summary>
    /// テキストフォーマット
    /// </summary>
    const string VersionTextFormat = "Ver.{0}";

    /// <summary>
    /// 起動時に実行処理
    /// </summary>
    void Start()
    {
        // Set once at Start; the text does not change later.
        GetComponent<Text>().text = string.Format(VersionTextFormat, VersionUtil.Version);
    }
}
