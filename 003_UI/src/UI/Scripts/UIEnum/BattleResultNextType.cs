using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// 次へ列挙の値
    /// </summary>
    public enum BattleResultNextType {

        //クエストトップへ
        QuestTop,

        //リトライ
        Retry,

        //次のストーリーへ
        NextStory,

        // Stays on the result screen (the friend request only).
        Battle,
    }
}
