namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// A pair of active skill buttons for one unit.
    /// </summary>
    public interface IActiveSkillButtonGroupViewModel
    {
        /// <summary>
        /// リソース参照用ID
        /// </summary>
        string ResourceID { get; }

        /// <summary>
        /// 左右どちらに配置するか
        /// </summary>
        int Align { get; }
        
        /// <summary>
        /// アクティブスキル①
        /// </summary>
        IActiveSkillButtonViewModel FirstActiveSkill { get; }
        
        /// <summary>
        /// アクティブスキル②
        /// </summary>
        IActiveSkillButtonViewModel SecondActiveSkill { get; }
        
    }
}
