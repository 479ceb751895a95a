/*
 * Places each added element below the cards already under the support-character node by offsetting
 * it by the summed height of those children before parenting it there.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// キャラ個別画面のオブジェクトのScroll Viewにアセットを表示します
/// </summary>
public class SlideListCView : MonoBehaviour
{
    /// <summary>
    /// サポートキャラの表示の場所
    /// </summary>
    [SerializeField] private GameObject _supportCharacterPartsNode;

    /// <summary>
    /// Scroll Viewにオブジェクトを表示します
    /// </summary>
    public void AddElement(GameObject element)
    {
        // Every child of the node must be a RectTransform or the cast throws; with children 100
        // and 150 tall, the new element moves down 250.
        var heightOfCards = _supportCharacterPartsNode.transform
            .Cast<RectTransform>()
            .Sum(child => child.rect.height);

        var rectTransform = element.transform as RectTransform;
        rectTransform.Translate(new Vector3(0, -heightOfCards, 0));
        // Passing false keeps the element's local values, so the offset just applied counts inside
        // the node.
        element.transform.SetParent(_supportCharacterPartsNode.transform, false);
    }
}
