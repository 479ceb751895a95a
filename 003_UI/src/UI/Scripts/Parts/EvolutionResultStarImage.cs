/*
 * Plays the star icon animation state on this GameObject's Animator on request.
 */
using UnityEngine;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// 星画像
    /// </summary>
    public class EvolutionResultStarImage : MonoBehaviour
    {
        public void PlayAnimation()
        {
            GetComponent<Animator>().Play("UnitEvolutionGradeStarIcon");
        }
    }
}
