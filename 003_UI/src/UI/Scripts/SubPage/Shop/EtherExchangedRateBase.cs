using System;
using Vexe.Runtime.Types;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Shop
{
    /// <summary>
    /// エーテル交換レートフォーマット：基底クラス
    /// </summary>
    [Serializable]
    public class EtherExchangedRateBase
    {
        /// <summary>所持エーテル</summary>
        [Inline]
        [OnChanged("OnCheckNull")]
        public Text First;

        /// <summary>所持ゴールド</summary>
        [Inline]
        [OnChanged("OnCheckNull")]
        public Text Second;
    }
}
