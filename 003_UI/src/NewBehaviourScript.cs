using Adventure.Scripts;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.View;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Empty MonoBehaviour; Start and Update do nothing.
/// </summary>
public class NewBehaviourScript: MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
