using Adventure.Scripts;
using BattleStage.Scripts.CardPlayStudy;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Card;
using BattleStage.Scripts.Manager;
using BattleStage.Scripts.Presenter;
using BattleStage.Scripts.View;
using BattleStage.Scripts.View.Objects;
using DG.Tweening;
using UI.Scripts.Interfaces.Card;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UI.Scripts.PageViewModels.Parts;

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
