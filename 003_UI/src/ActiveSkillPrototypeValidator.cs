/*
 * Looks up the PrototypeAutoSkill on the same GameObject, turns it into JSON and runs that through
 * SkillParser with strict checking on. It keeps either the resulting skill model or the collected
 * error messages for the inspector. Until ParseTest has run, SkillModel is null and Description
 * shows a prompt instead of the model's debug text.
 */
using BattleStage.Scripts.Debug.Skill;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using System;
using System.Collections.Generic;
using UnityEngine;
using Vexe.Runtime.Types;

public class ActiveSkillPrototypeValidator : BaseBehaviour
{
    [Show]
    public void ParseTest()
    {
        // Strict mode is a static flag, so it is on only for this parse. Exceptions are caught
        // below, so the reset at the end is still reached.
        ParseUtil.StrictCheck = true;

        ParseErrors = new List<string>();
        var parsee = this.GetComponent<PrototypeAutoSkill>();
        if (parsee == null)
        {
            string msg = string.Format("このコンポーネントは {0} または {1} が付いたGameObjectに付けて使います。",
                typeof(PrototypeActiveSkill).Name,
                typeof(PrototypeAutoSkill).Name);

            ParseErrors.Add(msg);
        }

        var dummyID = new SkillMasterID(-1);

        try
        {
            SkillModel = new SkillParser()
                .Parse(dummyID, JSON.Parse(parsee.ToJson()));
        }
        catch (Exception e)
        {
            string msg = string.Format("例外が発生しました\n{0}: {1}", e.GetType().Name, e.Message);
            ParseErrors.Add(msg);
            Debug.LogError(e);
        }

        ParseUtil.StrictCheck = false;
    }

    [Show, PerItem, Paragraph]
    public List<string> ParseErrors { get; private set; }

    [Show]
    public ISkillMaster SkillModel { get; private set; }

    [Show, Paragraph]
    public string Description
    {
        get
        {
            if (SkillModel == null)
            {
                return "[Parse Test] ボタンを押してください";
            }

            return SkillModel.DebugDescription;
        }
    }
}
