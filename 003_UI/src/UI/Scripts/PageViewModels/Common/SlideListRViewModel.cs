/*
 * Turns a before and after pair of character details into skill rows for a slide list and reports
 * whether the skill set changed. SkillViewModels reads only the after state, while HasSkillChange
 * compares the skill IDs of both states through SkillIdComparison. MakeByActiveSkill and
 * MakeByAutoSkill map a Skill onto a SkillListViewModel with the fields each category needs.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Skill;
using UI.Scripts.PageViewModels.Character;
using SkillListViewModel = UI.Scripts.PageViewModels.Character.SkillListViewModel;

namespace UI.Scripts.PageViewModels.Common
{
  public class SlideListRViewModel : Interfaces.Character.ISlideListRViewModel
  {
    private readonly CharacterDetail _before;
    private readonly CharacterDetail _after;

    public SlideListRViewModel(CharacterDetail before, CharacterDetail after)
    {
      _before = before;
      _after = after;
    }

    public CharacterDetail AfterStatus
    {
      get { return _after; }
    }

    /// <summary>
    /// Builds a new list on each get with at most four rows in fixed order: default skill, first
    /// two active skills, first auto skill. Further active or auto skills are not shown.
    /// </summary>
    public List<Interfaces.Character.ISkillListViewModel> SkillViewModels
    {
      get
      {
        var skills = new List<Interfaces.Character.ISkillListViewModel>
        {
          MakeByActiveSkill(_after.DefaultSkill, SkillCategory.BasicSkill)
        };
        
        // Active skill rows use the character's resource ID in place of the skill's own. The
        // default skill row gets no override, so it keeps skill.ResourceID.
        var resourceID = _after.Character.ResourceID.Value;

        if (_after.ActiveSkills.Count > 0)
        {
          skills.Add(MakeByActiveSkill(_after.ActiveSkills[0], SkillCategory.ActiveSkill1, resourceID));
        }
        if (_after.ActiveSkills.Count > 1)
        {
          skills.Add(MakeByActiveSkill(_after.ActiveSkills[1], SkillCategory.ActiveSkill2, resourceID));
        }
        if (_after.AutoSkills.Count > 0)
        {
          skills.Add(MakeByAutoSkill(_after.AutoSkills[0], SkillCategory.AutoSkill));
        }

        return skills;
      }
    }


    public bool HasSkillChange
    {
      get
      {
        //アクティブスキルIDの比較
        if (SkillIdComparison(_before.ActiveSkills, _after.ActiveSkills))
        {
          return true;
        }
        //オートスキルIDの比較
        if (SkillIdComparison(_before.AutoSkills, _after.AutoSkills))
        {
          return true;
        }

        return false;
      }
    }

    /// <summary>
    /// The optional resourceID wins over skill.ResourceID when it is not null.
    /// </summary>
    private Interfaces.Character.ISkillListViewModel MakeByActiveSkill(
      Skill skill,
      SkillCategory category,
      string resourceID = null)
    {
      return new SkillListViewModel(
        resourceID ?? skill.ResourceID,
        category,
        skill.Element,
        skill.RecastTurn,
        skill.Name,
        skill.Explanation
      );
    }

    private Interfaces.Character.ISkillListViewModel MakeByAutoSkill(
      Skill skill,
      SkillCategory category)
    {
      return new SkillListViewModel(
        skill.ResourceID,
        category,
        skill.Element,
        0, //技リキャストは0を渡す
        skill.Name,
        skill.Explanation
      );
    }

    /// <summary>
    /// Returns true when the ID sets differ, e.g. before [1,2] and after [1,3] give counts 2 and 2
    /// but a union of 3, so the result is true; [1,2] against [2,1] gives union 2 and false, so
    /// order is ignored.
    /// </summary>
    private bool SkillIdComparison(List<Skill> before, List<Skill> after)
    {
      var beforeCount = before.Count;
      var afterCount = after.Count;
      var resultCount =
        after.Select(skill => skill.SkillId)
          .Union(before.Select(skill => skill.SkillId))
          .Count();

      return !(beforeCount == afterCount && afterCount == resultCount);
    }
  }
}
