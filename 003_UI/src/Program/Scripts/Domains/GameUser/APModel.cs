namespace Program.Scripts.Domains.GameUser
{
    /// <summary>
    /// ゲームユーザーAPモデル
    /// <para>ゲーム情報のAP情報を格納する。</para>
    /// </summary>
    public class APModel
    {
        private readonly uint _ap;
        private readonly uint _maxAP;
        private readonly uint _recoverySeconds;

        /// <summary>
        /// ゲームユーザーAPモデルのコンストラクタ
        /// </summary>
        /// <param name="ap">消費APモデル</param>
        /// <param name="maxAP">AP最大値</param>
        /// <param name="recoverySeconds">AP回復秒数</param>
        public APModel(uint ap, uint maxAP, uint recoverySeconds)
        {
            _ap = ap;
            _maxAP = maxAP;
            _recoverySeconds = recoverySeconds;
        }

        /// <summary>
        /// 消費AP
        /// </summary>
        public uint AP
        {
            get { return this._ap; }
        }

        /// <summary>
        /// AP最大値
        /// </summary>
        public uint MaxAP
        {
            get { return this._maxAP; }
        }

        /// <summary>
        /// AP回復秒数
        /// </summary>
        public uint RecoverySeconds
        {
            get { return this._recoverySeconds; }
        }

        /// <summary>
        /// APの回復間隔
        /// </summary>
        public static readonly uint AP_RECOVEY_INTERVAL = 300;// 5分
    }
}
