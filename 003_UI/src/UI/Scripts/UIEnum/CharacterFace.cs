using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// キャラ顔差分列挙
    /// </summary>
    public enum CharacterFace {

       //怒り（落とす）
        AngerOff,
     
       //怒り（当てる）
        AngerOn,
     
       //カットイン
        CutIn,
     
       //困惑（落とす）
        PerplexityOff,
     
       //困惑（当てる）
        PerplexityOn,
     
       //通常顔（落とす）
        NeutralOff,
     
       //通常顔（当てる）
        NeutralOn,
     
       //悲しみ（落とす）
        SorrowOff,
     
       //悲しみ（当てる）
        SorrowOn,
     
       //真剣(落とす)
        SeriousOff,
     
       //真剣(当たる)
        SeriousOn,
     
       //照れ（落とす）
        ShyOff,
     
       //照れ（当てる）
        ShyOn,
     
       //笑顔（落とす）
        SmileOff,
     
       //笑顔（当てる）
        SmileOn,
     
       //勝利
        Victory,
    }
}
