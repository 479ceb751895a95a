/*
 * A MonoBehaviour singleton that handles the back key and checks user-entered text. On Awake it
 * registers itself and loads a set of permitted characters from two text resources. It also
 * subscribes to Escape presses, which either close the open popup or move to the MypageTransition
 * page, each gated by BackKeyProhibition. The permitted set backs the character-set check, and the
 * other public methods are standalone helpers for blank input, line limits and newline counting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Mypage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace UI.Scripts.Common
{
    public class CheckUserInput : MonoBehaviour
    {
        private const string ADOBE_JAPAN_CODE_PATH = "Adobe-Japan1-6";

        private const string SJIS_CODE_PATH = "SHIFTJIS";

        /// <summary>
        /// Holds the permitted characters as one-character strings, filled from both resources
        /// without duplicates, and Contains scans it linearly.
        /// </summary>
        private readonly List<string> ListAdobeJapanPro = new List<string>();

        private BackKeyProhibition _backKeyProhibition;

        private static CheckUserInput _instance;

        private const char NEW_LINE = '\n';

        private const string NEWLINE_WINDOWS = "\r\n";

        /// <summary>
        /// Returns null, after logging an error, if no instance has run Awake yet.
        /// </summary>
        public static CheckUserInput Instance
        {
            get
            {
                if (_instance == null)
                {
                    Debug.LogError("Please put prefab [CheckInputController] to scene !");
                }

                return _instance;
            }
        }

        private void Awake()
        {
            _instance = this;
            InitializationFontsDictionary();

            _backKeyProhibition = new BackKeyProhibition();

            // GetKey is polled every frame, so holding Escape would fire on each frame;
            // ThrottleFirst passes the first press and drops the rest for one second.
            this.UpdateAsObservable()
                .Where(_ => Input.GetKey(KeyCode.Escape))
                .ThrottleFirst(TimeSpan.FromMilliseconds(1000))
                .Subscribe(_ =>
                {
                    if (PopupController.Instance.IsExistOpen())
                    {
                        if (!_backKeyProhibition.IsProhibitPopup())
                        {
                            PopupController.Instance.CloseStartAsCoroutine();
                        }
                    }
                    else
                    {
                        if (!_backKeyProhibition.IsProhibitPage())
                        {
                            var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<MypageTransition>();
                            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
                        }
                    }
                })
                .AddTo(this);
        }

        public void InitializationFontsDictionary()
        {
            ListAdobeJapanPro.Clear();
            // Both loaders share one try block, so an exception in the first one skips the second
            // and leaves the list partly filled. Such an exception can come from a missing
            // resource, a short field or a value char.ConvertFromUtf32 rejects, and it is only
            // logged.
            try
            {
                UpdateListAdobeJapanPro();
                UpdateListSJIS();
            }
            catch (Exception e)
            {
                Debug.LogWarningFormat("{0}\n", e.Message);
            }
        }

        /// <summary>
        /// Writes the string with StreamWriter's default encoding and rewinds the stream, so the
        /// StreamReader can read it back line by line.
        /// </summary>
        private Stream GenerateStreamFromString(string s)
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        private void UpdateListSJIS()
        {
            var textAsset = Resources.Load<TextAsset>(SJIS_CODE_PATH);

            Stream memoryStream = GenerateStreamFromString(textAsset.text);

            var line = "";
            var sr = new StreamReader(memoryStream);
            using (sr)
            {
                // The loop ends when ReadLine returns null; the inner null check only skips
                // processing on that last pass.
                while (line != null)
                {
                    line = sr.ReadLine();
                    if (line == null)
                    {
                        continue;
                    }

                    if (line.Length > 0)
                    {
                        if (line[0].Equals('#'))
                        {
                            continue;
                        }
                    }

                    var lineArray = line.Split('\t');

                    if (lineArray.Length < 2)
                    {
                        continue;
                    }

                    // Characters 2 to 5 of the second tab-separated field are taken as four hex
                    // digits, e.g. a field "0x3042" gives "3042".
                    var unicode = lineArray[1].Substring(2, 4);

                    AddToAdobeJapanProList(unicode);
                }

                sr.Close();
            }
        }

        private void AddToAdobeJapanProList(string unicode)
        {
            // Four hex digits cap the value at 0xFFFF, so every entry is a single UTF-16 char,
            // which the per-character check below relies on.
            var unicodeInt = Convert.ToInt32("0x" + unicode, 16);
            var unicodeString = char.ConvertFromUtf32(unicodeInt);
            if (ListAdobeJapanPro.Contains(unicodeString) == false)
            {
                ListAdobeJapanPro.Add(unicodeString);
            }
        }

        private void UpdateListAdobeJapanPro()
        {
            var textAsset = Resources.Load<TextAsset>(ADOBE_JAPAN_CODE_PATH);

            Stream memoryStream = GenerateStreamFromString(textAsset.text);

            var line = "";
            var sr = new StreamReader(memoryStream);
            using (sr)
            {
                //BOMを読み飛ばす為の処理
                sr.ReadLine();

                while (line != null)
                {
                    line = sr.ReadLine();

                    if (line == null)
                    {
                        continue;
                    }

                    if (line.Length > 0)
                    {
                        if (line[0].Equals('#'))
                        {
                            continue;
                        }
                    }

                    // Fields are space-separated, and the second field takes one of three forms. A
                    // name beginning with "/uni" yields the four hex digits after it, any other
                    // "/" name is skipped, and any other value yields its first four characters.
                    var lineArray = line.Split(' ');


                    if (lineArray.Length < 2)
                    {
                        continue;
                    }

                    var targetText = lineArray[1];

                    string unicode;
                    if (targetText.StartsWith("/"))
                    {
                        if (targetText.StartsWith("/uni"))
                        {
                            unicode = targetText.Substring(4, 4);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        unicode = targetText.Substring(0, 4);
                    }

                    AddToAdobeJapanProList(unicode);
                }

                sr.Close();
            }
        }

        public bool DetectIsAdobeJapanString(string userInput)
        {
            // Each char other than '\n' and '\r' must be in the permitted set, so an empty or
            // newline-only input returns true.
            return
                userInput.AsEnumerable()
                    .Where(ch => ch != NEW_LINE && ch != NEWLINE_WINDOWS[0])
                    .All(character => ListAdobeJapanPro.Contains(character.ToString()));
        }

        public bool DetectWhitespaceAndEmptyInput(string userInput)
        {
            // Null input throws at Trim rather than counting as empty.
            return string.IsNullOrEmpty(userInput.Trim());
        }

        public string LimitLineCount(string userInput, int maxLineCount)
        {
            var limitedInput = userInput;

            // CRLF is normalized to LF first so every line break counts once.
            limitedInput = limitedInput.Replace(NEWLINE_WINDOWS, NEW_LINE.ToString());

            // Each pass deletes the last remaining '\n', merging the last two lines: "a\nb\nc"
            // with a limit of 2 becomes "a\nbc". With a limit of 0 or less, the loop runs out of
            // '\n' and Remove is called with -1, which throws.
            while (limitedInput.Split(NEW_LINE).Length > maxLineCount)
            {
                limitedInput = limitedInput.Remove(limitedInput.LastIndexOf(NEW_LINE), 1);
            }

            return limitedInput;
        }

        public int CountNewLineIn(string text)
        {
            return text.Length - text.Replace(Environment.NewLine, string.Empty).Length;
        }
    }
}
