using System;

namespace BattleStage.Scripts.Debug.Skill.Edit
{
    /// <summary>
    /// カスタマイズ可能であることを示すアトリビュート
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class CustomizableAttribute : Attribute
    {
    }
}
