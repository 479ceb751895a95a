using System;
using Program.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace UI.Scripts.UIEnum
{
    /// <summary>
    /// 通常ガチャ・プレミアムガチャ ショップ ものポチガチャ　タイプ上映列挙
    /// </summary>
    public enum BlockadePopupType
    {
        /// <summary>
        /// 通常ガチャ・プレミアムガチャ
        /// </summary>
        Gacha,
        
        /// <summary>
        /// ショップ
        /// </summary>
        Shop,
        
        /// <summary>
        /// ものポチ ガチャ
        /// </summary>
        Ticket
    }
}
