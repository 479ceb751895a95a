using System.Collections.Generic;
using UnityEngine;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The battle: its page, whose prefab holds the BattleController with the battle's UI parts, and
    /// the stage the InGame scene holds (cameras, background).
    /// </summary>
    public static partial class Scenes
    {
        private const string BATTLE_CONTROLLER = "BattleStage.Scripts.Controller.BattleController";

        private const string AVATAR = "BattleStage.Scripts.Avatar.Avatar";

        // The bundles of the units' battle avatars (BattleResourceLoader.LoadAvatar).
        private const string AVATAR_BUNDLES = "battle/avatar/";

        // What the battle's prefabs (GameObject fields and node factories) hold, by field name: the
        // scripts the battle takes from them.
        private static readonly Dictionary<string, string[]> BattlePrefabs = new Dictionary<string, string[]>
        {
            { "PveUIPrefab", new[] { "UnityEngine.Animator" } },
            { "PvpUIPrefab", new[] { "UnityEngine.Animator" } },
            { "BattleTimelinePrefab", new[] { "UnityEngine.Animator", "UI.Scripts.Parts.BattleTimeline" } },
            { "UnitPrefab", new[] { "BattleStage.Scripts.Controller.BattleUnit" } },
            { "BattleActiveSkillButtonGroupPrefab", new[] { "UI.Scripts.Parts.Battle.ActiveSkillButtonGroupView" } },
            { "BattleOracleAssistButtonGroupPrefab", new[] { "UI.Scripts.Parts.Battle.OracleAssistButtonGroupView" } },
            { "BattleUnitStatusPlayer", new[] { "UnityEngine.Animator", "UnityEngine.CanvasGroup", "UI.Scripts.Parts.BattleUnitStatus" } },
            { "BattleUnitStatusOpponent", new[] { "UnityEngine.Animator", "UnityEngine.CanvasGroup", "UI.Scripts.Parts.BattleUnitStatus" } },
            { "IconGroup", new[] { "UI.Scripts.Parts.BattleUnitStatusIconGroup" } },
            { "GaugeBorderAnimationNode", new[] { "UI.Scripts.Parts.Battle.OracleAssistGaugeImageView" } },
            { "OracleAssistAnimationPrefab", new[] { "UI.Scripts.Parts.Battle.BattleUiAnimationOracleAssistView" } },
            { "InterruputAttackAnimationPrefab", new[] { "UnityEngine.Animator" } },
            { "SkillNameFramePrefab", new[] { "UI.Scripts.Parts.Battle.BattleUiAnimationSkillNameFrameView" } },
            { "SkillCutInPrefab", new[] { "UI.Scripts.Parts.Battle.BattleUiAnimationSkillCutInView" } },
            { "BeforeBossAnimationPrefab", new[] { "UI.Scripts.Parts.Battle.BattleUiAnimationBeforeBossView" } },
            { "BattleWinAnimationPrefab", new[] { "UnityEngine.Animator" } },
            { "BattleLoseAnimationPrefab", new[] { "UnityEngine.Animator" } },
            { "TapWaitAnimationPrefab", new[] { "UnityEngine.Animator" } },
            { "BattleStatusFlyTextPrefab", new[] { "UI.Scripts.Parts.BattleStatusFlyText.BattleStatusFlyText" } },
            { "BattleHitFlyTextGroupPrefab", new[] { "UI.Scripts.Parts.BattleHitFlyTextGroup" } },
            { "PauseButton", new[] { "UI.Scripts.Parts.Battle.BattlePauseButtonView" } },
            { "BattleHeaderUiBase", new[] { "UI.Scripts.Parts.Battle.BattleHeaderUiBasePveView" } },
            { "BattleHeaderGoldUiBase", new[] { "UI.Scripts.Parts.Battle.BattleHeaderUiBasePveView" } },
            { "BattleTurnText", new[] { "UI.Scripts.Parts.Battle.BattleTurnTextView" } },
            { "StatusDetailWindowPlayer", new[] { "UI.Scripts.Parts.BattleStatusDetail.BattleStatusDetail" } },
            { "StatusDetailWindowOpponent", new[] { "UI.Scripts.Parts.BattleStatusDetail.BattleStatusDetail" } },
            { "BattleActiveSkillTooltip", new[] { "UI.Scripts.Parts.Battle.ActiveSkillTooltipView" } },
            { "BattleSpeedToggle", new[] { "UnityEngine.UI.Toggle" } },
            { "BattleAutoToggle", new[] { "UnityEngine.UI.Toggle" } },
            { "BattleSystemNotificationMessage", new[] { "UI.Scripts.Parts.Battle.BattleSystemNotificationMessage" } },
            { "BattleAnimationWaveNode", new[] { "UI.Scripts.Parts.Battle.BattleUiAnimationWavePveView" } },
        };

        // The battle's parts that drive their animators without checking for one.
        private static readonly string[] BattleAnimatedScripts =
        {
            "UI.Scripts.Parts.Battle.BattleUiAnimationSkillNameFrameView",
            "UI.Scripts.Parts.Battle.BattleUiAnimationBeforeBossView",
            "UI.Scripts.Parts.Battle.ActiveSkillButtonGroupView",
        };

        // The battle page of a quest or a match holds the controller its transition hands the battle to;
        // the router the battle scene finds may be the one the scene before it made.
        private static void BuildBattlePages(GameObject router)
        {
            foreach (var page in new[] { "UI.Scripts.PageTransitions.Battle.PveNormalTransition", "UI.Scripts.PageTransitions.Battle.PvpNormalTransition" })
            {
                Transition(router, page, BattlePage());
            }
            // A unit's avatar is art (SpriteStudio animations) in a bundle; the battle takes its Avatar from it.
            AssetBundles.AssetBundleManager.RegisterBundles(AVATAR_BUNDLES, Avatar);
        }

        /// <summary>
        /// The battle page's prefab: the BattleController with its parties, input, timeline, the UI of
        /// a quest and of a match, and the parts these make.
        /// </summary>
        public static GameObject BattlePage()
        {
            // Only the battle's parts are named so: other pages' objects of these names stay as they are.
            foreach (var held in BattlePrefabs)
            {
                PrefabScripts[held.Key] = held.Value;
            }
            AnimatedScripts.UnionWith(BattleAnimatedScripts);
            var page = Prefab("BattleView", BATTLE_CONTROLLER);
            PrefabScripts.Clear();
            AnimatedScripts.Clear();
            return page;
        }

        /// <summary>
        /// A unit's battle avatar prefab, named after its resource id (its billboard faces the camera).
        /// </summary>
        public static GameObject Avatar(string resourceId)
        {
            return Prefab(resourceId, AVATAR, "BattleStage.Scripts.Effect.Character_BillBoard");
        }

        /// <summary>
        /// The battle scene's stage: the stage camera with the effect camera under it (found by name),
        /// and the background.
        /// </summary>
        public static void BuildBattleStage()
        {
            Child(Add<Camera>(Root("stage_cam")).gameObject, "effect_retract_camera").AddComponent<Camera>();
            var background = Add(Root("BackGround"), "BattleStage.Scripts.Controller.BackGroundViewModel");
            Wire(background, "_targetPointGameObject");
        }
    }
}
