using DG.Tweening;
using UnityEngine;

// NOTE: This is the scene used for the main video demoing DOTween (which you can find at http://dotween.demigiant.com)

public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        // First we create a sequence to store all the sub-tweens and their execution order
        Sequence mySequence = DOTween.Sequence();

		// Moves the target to height
		mySequence.Append(target.DOMoveY(2, 1));// 1秒間かけて、高さ2の位置まで移動
        
        // 1秒間かけて、Y軸135度の向きまで回転する
        mySequence.Join(target.DORotate(new Vector3(0, 135, 0), 1));

        // 1秒間かけて、Yスケールを0.2にする
        mySequence.Append(target.DOScaleY(.2f, 1));
        
        // Moves target +4 on X over the whole sequence duration
        mySequence.Insert(0, target.DOMoveX(4, mySequence.Duration())
                                   .SetRelative());

        // And makes the whole sequence loop 4 times with a yoyo behaviour
        mySequence.SetLoops(4, LoopType.Yoyo);
    }
}
