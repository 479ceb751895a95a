using AssetBundles;
using Program.Scripts.Domains.Quest;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// スペシャルクエストカードベース画像用
    /// </summary>
    public static class SpecialQuestCardBaseLoader
    {
        private const string ASSET_BUNDLE_NAME = "quest/spquest_questcard";
        private const string RESOURCE_NAME_FORMAT = "SpecialQuestQuestCardBase_Spcard{0:D4}";

        /// <summary>
        /// An undefined enum value gives an empty stream. None is replaced with NORMAL before the
        /// element's int value is padded to four digits.
        /// </summary>
        public static IObservable<Sprite> LoadQuestCardBase(QuestMana element)
        {
            if (!System.Enum.IsDefined(typeof(QuestMana), element))
            {
                return Observable.Empty<Sprite>();
            }

            // 属性がNoneの場合はNORMALに差し替える
            if (element == QuestMana.None)
            {
                element = QuestMana.NORMAL;
            }

            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(RESOURCE_NAME_FORMAT, (int) element)
            );
        }
    }
}
