using DG.Tweening;
using UnityEngine;

// NOTE: This is a demo script to see DOTween in action and is for DemoScene01 only;
// check Sequences.cs for the more complex feature seen in the video demoing DOTween (which you can find at http://dotween.demigiant.com)

public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

    void Start()
    {
        // Initialize DOTween (this is optional if you go to Utility Panel > Setup DOTween)
        // リサイクル無効、セーフモード有効、ログはエラーのみで初期化します。
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
        
        // --------------------------------------------------
        // FIRST PART - One line simple tween

        //cubeAを1秒間かけて相対座標(-2, 2, 0)へ動かし、YoYoモードで無限に往復させる
        cubeA.DOMove(new Vector3(-2, 2, 0), 1)
            .SetRelative()
            .SetLoops(-1,LoopType.Yoyo);

        // --------------------------------------------------
        // SECOND PART - To構文

        // cubeBをTo構文を用いて、cubeの現在地から相対座標(-2, 2, 0)まで1秒間動かす
        // ループは-１の無限で、YoYoモード
        DOTween.To(() => cubeB.position, 
               x => cubeB.position = x, 
               new Vector3(-2, 2, 0), 
               1)
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);
    }
}
