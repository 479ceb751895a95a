/*
 * Read-only data for the break-limit result screen: max level before and after, and resource IDs
 * of the base character, the material character and the material items.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Character.BreakLimit
{
    public interface ICharacterBreakLimitResultViewModel
    {
        /// <summary>
        /// 限界突破前の最大レベル
        /// </summary>
        int MaxLevelBeforeBreakLimit { get; }

        /// <summary>
        /// 限界突破次の最大レベル
        /// </summary>
        int MaxLevelAfterBreakLimit { get; }

        /// <summary>
        /// 限界突破に使用した本体のキャラクターのリソースID
        /// </summary>
        string BaseCharacterResourceID { get; }

        /// <summary>
        /// 限界突破に使用した素材のキャラクターのリソースID
        /// </summary>
        string MaterialCharacterResourceID { get; }

        /// <summary>
        /// 限界突破の素材となった素材アイテムのリソースIDリスト
        /// </summary>
        List<string> MaterialItemResourceIDList { get; }

        /// <summary>
        /// The screen's only action, and it takes no arguments.
        /// </summary>
        void OnClickOkButton();
    }
}
