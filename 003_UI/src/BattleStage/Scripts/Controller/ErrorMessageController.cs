/*
 * Shows a short-lived on-screen popup for a message. InitializeMessage should run before Start so
 * that the message text and source object are used. When popups are enabled, Start clones the
 * label template under the object named "Canvas", places it according to the source object, and
 * records its starting alphas. Update then drifts the label upward for _staticFrames frames, then
 * accelerates it and fades it over _fadeFrames frames, and finally destroys both the label and
 * this object. Clicking the label copies its text to the system clipboard.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BattleStage.Scripts.Controller
{
    /// <summary>
    /// リソースロードエラーメッセージ コントローラー.
    /// </summary>
    public class ErrorMessageController : MonoBehaviour {
        /// <summary>
        /// エラーメッセージラベル雛形.
        /// </summary>
        [SerializeField, Header("エラーメッセージラベル雛形")]
        private GameObject _labelTemplate;
        /// <summary>
        /// フェードアウト開始までのフレーム数.
        /// </summary>
        [SerializeField, Header("フェードアウト開始までのフレーム数")]
        private int _staticFrames = 8;
        /// <summary>
        /// フェードアウトにかかるフレーム数.
        /// </summary>
        [SerializeField, Header("フェードアウトにかかるフレーム数")]
        private int _fadeFrames = 32;
        /// <summary>
        /// 画面上にリソースエラーを表示するかどうか.
        /// </summary>
        [SerializeField, Header("画面上にリソースエラーを表示するかどうか")] 
        private bool _showPopups = true;
        /// <summary>
        /// コンソールログに出力するかどうか.
        /// </summary>
        [SerializeField, Header("コンソールログに出力するかどうか")] 
        private bool _writeLog = true;
        /// <summary>
        /// ボタンを動かす初速度.
        /// </summary>
        [SerializeField, Header("ボタンを動かす初速度")] 
        private float _velocity = 0.001f;
        /// <summary>
        /// ボタンを動かす加速度.
        /// </summary>
        [SerializeField, Header("ボタンを動かす加速度")]
        private float _accumulator = 0.001f;

        /// <summary>
        /// 表示処理を有効にするかを取得する.
        /// </summary>
        public bool ShowPopups {
            get { return _showPopups; }
        }
        /// <summary>
        /// 表示処理を有効にするかを設定する.
        /// </summary>
        /// <param name="enable">表示処理有効化フラグ.</param>
        public void EnableShowPopups(bool enable) {
            // Only Start reads this flag, so changing it after Start has run leaves an existing
            // popup in place.
            _showPopups = enable;
        }
        /// <summary>
        /// コンソールログ出力を取得・設定する.
        /// </summary>
        public bool WriteLog {
            get { return _writeLog; }
            set { _writeLog = value; }
        }

        /// <summary>
        /// When null, Start keeps the template's own text.
        /// </summary>
        private string _message;
        private MonoBehaviour _source = null;

        /// <summary>
        /// Countdowns for the two phases, loaded in Start and decreased by one on each Update.
        /// </summary>
        private int _frameStaticCount;
        private int _frameFadeCount;

        private Button _button;
        private Text _text;
        private float _buttonInitialAlpha;
        private float _textInitialAlpha;

        /// <summary>
        /// メッセージの初期化.
        /// </summary>
        /// <param name="message">メッセージ本文.</param>
        /// <param name="sourceObject">メッセージ表示のもとになったオブジェクト.</param>
        public void InitializeMessage(string message, MonoBehaviour sourceObject) {
            // The source's name is appended only when both arguments are non-null; for example,
            // "Load failed" with a source named "Enemy" becomes "Load failed [Enemy]".
            _source = sourceObject;
            _message =
                (sourceObject != null && message != null) ? 
                    string.Format("{0} [{1}]", message, sourceObject.name) : 
                    message;
        }
        /// <summary>
        /// When popups are off, no label is created and _button stays null, so Update never touches
        /// it.
        /// </summary>
        private void Start () {
            if (!_showPopups) {
                Destroy (gameObject);
                return;
            }
            var label = Instantiate (_labelTemplate);
            // Requires an active object named "Canvas" in the scene to parent the label.
            var canvas = GameObject.Find ("Canvas");
            label.transform.SetParent(canvas.transform, false);
            label.SetActive (true);
            _frameStaticCount = _staticFrames;
            _frameFadeCount = _fadeFrames;
            _button = label.GetComponent<Button> ();
            _text = _button.GetComponentInChildren<Text> ();
            _button.onClick.AddListener(OnClick);
            if (_message != null) {
                _text.text = _message;
            }
            AdjustLayout (label);
            // Read after the text is set, so FadeOut scales the alpha from these values down to
            // zero.
            _buttonInitialAlpha = _button.colors.normalColor.a;
            _textInitialAlpha = _text.color.a;
        }
        /// <summary>
        /// レイアウトの調整.
        /// </summary>
        /// <param name="label">ラベル.</param>
        private void AdjustLayout (GameObject label) {
            Vector3 position;
            if (_source != null) {
                // The source's screen pixel position is mapped into -0.8..0.8 per axis; for
                // example, a source at the screen centre (fraction 0.5) gives 0, and one at the
                // right edge gives 0.8 on x.
                position = Camera.main.WorldToScreenPoint(_source.transform.position);
                position.z = 0;
                position.x = Mathf.Lerp(-.8f, .8f, position.x / Camera.main.pixelWidth);
                position.y = Mathf.Lerp(-.8f, .8f, position.y / Camera.main.pixelHeight);
            } else {
                // Viewport (0,0) is the bottom-left screen pixel.
                position = Camera.main.ViewportToScreenPoint(new Vector3(0, 0, 0));
            }
            label.transform.position = position;
        }
        private void Update () {
            if (_button == null) return;
            // With the defaults of 8 and 32, the label holds for 8 frames, fades for 32, and is
            // destroyed on the 41st Update.
            if (_frameStaticCount > 0) {
                MoveButton(0);
                _frameStaticCount--;
            } else if (_frameFadeCount > 0) {
                MoveButton(_accumulator);
                _frameFadeCount--;
                // The count is already decremented, so the first fade frame uses 31/32 and the
                // last uses 0.
                FadeOut(_frameFadeCount);
            } else {
                // The label lives under Canvas rather than under this object, so it has to be
                // destroyed separately.
                Destroy(_button.gameObject);
                Destroy(gameObject);
            }
        }
        /// <summary>
        /// ボタンの移動処理.
        /// </summary>
        /// <param name="accumulator">加速度.</param>
        private void MoveButton(float accumulator) {
            var position = _button.gameObject.transform.position;
            // The label moves by the current speed before the speed grows. The static phase passes
            // 0, so its speed stays at _velocity. During the fade, the per-frame steps with the
            // defaults are 0.001, 0.002, 0.003 and so on.
            position.y += _velocity;
            _velocity += accumulator;
            _button.gameObject.transform.position = position;
        }
        /// <summary>
        /// フェードアウト.
        /// </summary>
        /// <param name="remainFrames">残りフレーム数.</param>
        private void FadeOut(int remainFrames) {
            float rate = (float)remainFrames / _fadeFrames;
            // ColorBlock is a struct, so the copy is edited and then assigned back.
            var buttonColors = _button.colors;
            buttonColors.normalColor = new Color(buttonColors.normalColor.r, buttonColors.normalColor.g, buttonColors.normalColor.b, _buttonInitialAlpha * rate);
            _button.colors = buttonColors;

            var textColor = new Color(_text.color.r, _text.color.g, _text.color.b, _textInitialAlpha * rate);
            _text.color = textColor;
        }

        /// <summary>
        /// ラベルを押下したときの処理.
        /// </summary>
        public void OnClick() {
            // This copies the displayed text, including any appended source name.
            GUIUtility.systemCopyBuffer = _text.text;
        }
    }
}
