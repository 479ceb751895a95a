/*
 * Serves as the base for the API objects that create requests. The static constructor registers
 * int/string JSON importers and a default timeout once, when the type is first used. Each instance
 * gets its own extra-parameter dictionary, and subclasses may lower AuthLegged.
 */
using System;
using System.Collections.Generic;

using TORVATRA.Unity;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
    /// <summary>
    /// TORVATRA.Unity.Api.Dmm派生クラスの抽象クラス
    /// </summary>
    [System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public abstract class TorvatraApi
    {
        /// <summary>
        /// static TorvatraApiコンストラクタ
        /// </summary>
        static TorvatraApi()
        {
            // JSON strings bound to int members go through int.Parse, which throws on non-numeric
            // text. JSON integers bound to string members become their decimal text.
            JsonMapper.RegisterImporter<string, int>(int.Parse);
            JsonMapper.RegisterImporter<int, string>((x) => x.ToString());

            // Any read or write of DefaultTimeout runs this constructor first, so a value set by a
            // caller is not overwritten by this default.
            TorvatraApi.DefaultTimeout = 30000;
        }

        /// <summary>
        /// TORVATRA.Unity.Api.TorvatraApiコンストラクタ
        /// </summary>
        protected TorvatraApi()
        {
            AdditionalParameters = new Dictionary<string, string>();
        }

        /// <summary>
        /// TORVATRA.Unity.Api.TorvatraApi間で共有される通信のタイムアウト時間
        /// </summary>
        public static int DefaultTimeout { get; set; }

        /// <summary>
        /// 外部で各リクエストに足さないといけないパラメータ
        /// </summary>
        internal IDictionary<string, string> AdditionalParameters { get; set; }

        /// <summary>
        /// TORVATRA.Unity.Api.TorvatraApiのデフォルト認証セキュリティレベル
        /// (例：<see cref="TORVATRA.Unity.Api.TorvatraBatchApi"/> は 2、その他のAPIは3)
        /// </summary>
        public virtual int AuthLegged
        {
            get
            {
                return 3;
            }
        }
    }
}
