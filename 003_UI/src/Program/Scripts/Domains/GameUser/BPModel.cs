namespace Program.Scripts.Domains.GameUser
{
    /// <summary>
    /// ゲームユーザーBPモデル
    /// <para>ゲーム情報のBP情報を格納する。</para>
    /// </summary>
    public class BPModel
    {
        private readonly uint _bp;
        private readonly uint _maxBP;
        private readonly uint _recoverySeconds;

        /// <summary>
        /// ゲームユーザーBPモデルのコンストラクタ
        /// </summary>
        /// <param name="bp">消費BPモデル</param>
        /// <param name="maxBP">BP最大値</param>
        /// <param name="recoverySeconds">BP回復秒数</param>
        public BPModel(uint bp, uint maxBP, uint recoverySeconds)
        {
            this._bp = bp;
            this._maxBP = maxBP;
            this._recoverySeconds = recoverySeconds;
        }

        /// <summary>
        /// 消費BP
        /// </summary>
        public uint BP
        {
            get { return this._bp; }
        }

        /// <summary>
        /// BP最大値
        /// </summary>
        public uint MaxBP
        {
            get { return this._maxBP; }
        }

        /// <summary>
        /// BP回復秒数
        /// </summary>
        public uint RecoverySeconds
        {
            get { return this._recoverySeconds; }
        }

        /// <summary>
        /// BPの回復間隔
        /// </summary>
        public static readonly uint BP_RECOVEY_INTERVAL = 1200;// 20分
    }
}
