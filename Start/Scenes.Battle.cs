using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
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

        // The bundle of the fight cue that opens each wave (BattleResourceLoader.LoadFightPrefab).
        private const string FIGHT_BUNDLE = "battle/ui_animation_battle_common";

        private const string SPRITE_STUDIO_ROOT = "Script_SpriteStudio_Root";

        // A party's slots (PartyController.MaxPartyMemberCount), the timeline's visible nodes
        // (BattleTimeline.STAY_ITEM_COUNTS) and a unit's status icons on one page (the group turns
        // the page from six on).
        private const int BATTLE_PARTY_SLOTS = 6;

        private const int BATTLE_TIMELINE_NODES = 6;

        private const int BATTLE_STATUS_ICONS = 5;

        // The row of skill button groups, one for each front member (InputController.AdjustSkillButtonGroupOrder).
        private const int BATTLE_SKILL_GROUPS = 5;

        // The skills after the basic attack whose animations an avatar names (skill1_*, skill2_*).
        private const int AVATAR_SKILLS = 2;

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
            { "BattleUiHeader", new[] { "UI.Scripts.Parts.Battle.BattleHeaderUiBasePvpView" } },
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
            "UI.Scripts.Parts.Battle.OracleAssistButtonGroupView",
            "UI.Scripts.Parts.Battle.BattleUiAnimationWavePveView",
            "UI.Scripts.Parts.Battle.BattleUiAnimationWavePvpView",
            "UI.Scripts.Parts.Battle.BattleTurnTextView",
        };

        // The popups over a battle and what follows it, each a view whose open and close animations
        // are played without a check for the animator: the pause menus of a match (A) and of a quest
        // (B), the warning that a retire loses the drops, the offer to continue after a defeat and
        // the purchase it leads to when the gems fall short.
        private static readonly string[][] BattlePopups =
        {
            new[] { "UI.Scripts.PageTransitions.Battle.BattlePauseATransition", "UI.Scripts.SubPage.Battle.BattlePauseAView" },
            new[] { "UI.Scripts.PageTransitions.Battle.BattlePauseBTransition", "UI.Scripts.SubPage.Battle.BattlePauseBView" },
            new[] { "UI.Scripts.PageTransitions.Battle.WarningDropLostTransition", "UI.Scripts.SubPage.Battle.WarningDropLostView" },
            new[] { "UI.Scripts.PageTransitions.Battle.ContinueConfirmTransition", "UI.Scripts.SubPage.Battle.ContinueConfirmView" },
            new[] { "UI.Scripts.PageTransitions.Shop.LuminiteShortagePurchaseConfirmationTransition", "UI.Scripts.SubPage.Shop.LuminiteShortagePurchaseConfirmationView" },
        };

        private const string BATTLE_RESULT_VIEW = "UI.Scripts.Page.BattleResultQuestView";

        // The battle page of a quest or a match holds the controller its transition hands the battle to;
        // the router the battle scene finds may be the one the scene before it made. The popups over the
        // battle, and the result page the battle's end opens once it is back in the scene of the pages.
        private static void BuildBattlePages(GameObject router, GameObject popups)
        {
            foreach (var popup in BattlePopups)
            {
                BattlePopup(popups, popup[0], popup[1]);
            }
            AnimatedScripts.Add(BATTLE_RESULT_VIEW);
            Transition(router, "UI.Scripts.PageTransitions.Battle.BattleResultTransition", Prefab("BattleResultQuestView", BATTLE_RESULT_VIEW));
            AnimatedScripts.Clear();
            foreach (var page in new[] { "UI.Scripts.PageTransitions.Battle.PveNormalTransition", "UI.Scripts.PageTransitions.Battle.PvpNormalTransition" })
            {
                Transition(router, page, BattlePage(page.EndsWith("PvpNormalTransition")));
            }
            // A unit's avatar is art (SpriteStudio animations) in a bundle; the battle takes its Avatar from it.
            AssetBundles.AssetBundleManager.RegisterBundles(AVATAR_BUNDLES, Avatar);
            // The fight cue is a SpriteStudio animation that the wave's view waits to find.
            AssetBundles.AssetBundleManager.RegisterBundles(FIGHT_BUNDLE, name =>
            {
                var cue = Resources.CreatePrefab(name);
                Add(Child(cue, name), SPRITE_STUDIO_ROOT);
                return cue;
            });
        }

        /// <summary>
        /// The battle page's prefab: the BattleController with its parties, input, timeline, the UI of
        /// a quest and of a match, and the parts these make.
        /// </summary>
        public static GameObject BattlePage(bool match = false)
        {
            // Only the battle's parts are named so: other pages' objects of these names stay as they are.
            foreach (var held in BattlePrefabs)
            {
                PrefabScripts[held.Key] = held.Value;
            }
            if (match)
            {
                // A match's page plays a match's start (BattleUiAnimationController takes the view of the battle's type).
                PrefabScripts["BattleAnimationWaveNode"] = new[] { "UI.Scripts.Parts.Battle.BattleUiAnimationWavePvpView" };
            }
            AnimatedScripts.UnionWith(BattleAnimatedScripts);
            var page = Prefab("BattleView", BATTLE_CONTROLLER);
            PrefabScripts.Clear();
            AnimatedScripts.Clear();
            BattleLayout(page);
            return page;
        }

        // The lists the battle's parts index, each laid out as the page's prefab holds it: the
        // parties' slots and formations, the timeline's slots, a unit's status icons, and the
        // wave view's counters in groups of their own (its Awake hides their parents).
        private static void BattleLayout(GameObject page)
        {
            foreach (var party in BattleParts(page, "BattleStage.Scripts.Controller.PartyController"))
            {
                var members = (IList)Scripts.Get(party, "_partyMembers");
                var formations = (IList)Scripts.Get(party, "_formations");
                var formationType = Scripts.Find("BattleStage.Scripts.Controller.PartyController+Fomation");
                // One formation for each spec (normal, big enemy, escort, tutorial), its points one for each slot.
                foreach (var spec in Enum.GetNames(Scripts.Find("BattleStage.Scripts.Controller.PartyController+FormationSpec")))
                {
                    var positions = new List<Vector3>();
                    for (var i = 0; i < BATTLE_PARTY_SLOTS; i++)
                    {
                        positions.Add(new Vector3(i, 0f, 0f));
                    }
                    var formation = Activator.CreateInstance(formationType, true);
                    Scripts.Set(formation, "_positions", positions);
                    formations.Add(formation);
                }
                for (var i = 0; i < BATTLE_PARTY_SLOTS; i++)
                {
                    var member = Activator.CreateInstance(Scripts.Find("BattleStage.Scripts.Controller.PartyMember"));
                    Scripts.Set(member, "Formation", Child(party.gameObject, "Formation" + i));
                    members.Add(member);
                }
            }
            foreach (var view in BattleParts(page, "UI.Scripts.Page.BattleUiView"))
            {
                var nodes = (IList)Scripts.Get(Scripts.Get(view, "_battleActiveSkillButtonGroupPartsNodes"), "ButtonGroupPartsNode");
                for (var i = 0; i < BATTLE_SKILL_GROUPS; i++)
                {
                    nodes.Add(Child(view.gameObject, "ButtonGroupPartsNode" + i));
                }
            }
            foreach (var timeline in BattleParts(page, "UI.Scripts.Parts.BattleTimeline"))
            {
                // The visible nodes and the slot a new node comes in at.
                var slots = new GameObject[BATTLE_TIMELINE_NODES + 1];
                for (var i = 0; i < slots.Length; i++)
                {
                    slots[i] = Child(timeline.gameObject, "TimelineImageMoveDestination" + i);
                }
                Set(timeline, "TimelineImageMoveDestinations", slots);
            }
            var iconType = Scripts.Find("UI.Scripts.Parts.BattleUnitStatusIcon");
            foreach (var group in BattleParts(page, "UI.Scripts.Parts.BattleUnitStatusIconGroup"))
            {
                var icons = Array.CreateInstance(iconType, BATTLE_STATUS_ICONS);
                for (var i = 0; i < icons.Length; i++)
                {
                    icons.SetValue(Add(Child(group.gameObject, "Icon" + i), iconType.FullName), i);
                }
                Set(group, "Icons", icons);
            }
            foreach (var wave in BattleParts(page, "UI.Scripts.Parts.Battle.BattleUiAnimationWavePveView"))
            {
                foreach (var text in new[] { "_numeratorText", "_denominatorText1", "_denominatorText2" })
                {
                    var name = text.TrimStart('_');
                    Set(wave, text, Add<Text>(Child(wave.gameObject, name.Replace("Text", "Group") + "/" + char.ToUpperInvariant(name[0]) + name.Substring(1))));
                }
            }
        }

        // The battle's parts of the type: on the page's objects and in the prefabs their fields hold.
        private static List<Component> BattleParts(GameObject page, string typeName)
        {
            var type = Scripts.Find(typeName);
            var found = new List<Component>();
            var seen = new HashSet<GameObject>();
            var next = new Stack<GameObject>();
            next.Push(page);
            while (next.Count > 0)
            {
                var go = next.Pop();
                if (go == null || !seen.Add(go))
                {
                    continue;
                }
                foreach (Transform child in go.transform)
                {
                    next.Push(child.gameObject);
                }
                foreach (var component in go.GetComponents<Component>())
                {
                    if (type.IsInstanceOfType(component))
                    {
                        found.Add(component);
                    }
                    for (var t = component.GetType(); t != null && t.Assembly == Scripts.Game; t = t.BaseType)
                    {
                        foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            var held = field.GetValue(component);
                            var heldObject = held as GameObject ?? (held is Component ? ((Component)held).gameObject : null);
                            if (heldObject != null)
                            {
                                next.Push(heldObject);
                            }
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// A popup of the battle: its transition under the popup root, with its view's prefab named
        /// after the view (pressed at PopupController/&lt;view&gt;/...) and its animators set.
        /// </summary>
        public static Component BattlePopup(GameObject popups, string transition, string view)
        {
            AnimatedScripts.Add(view);
            var prefab = Prefab(view.Substring(view.LastIndexOf('.') + 1), view);
            AnimatedScripts.Clear();
            return Transition(popups, transition, prefab);
        }

        /// <summary>
        /// A unit's battle avatar prefab, named after its resource id (its billboard faces the camera).
        /// </summary>
        public static GameObject Avatar(string resourceId)
        {
            var avatar = Prefab(resourceId, AVATAR, "BattleStage.Scripts.Effect.Character_BillBoard");
            var script = Get(avatar, AVATAR);
            // One blank SpriteStudio animation for each type the battle plays, named for its type.
            var roots = (IList)Scripts.Get(script, "_animationRootList");
            var animationType = Scripts.Find("Library_SpriteStudio+Data+Animation");
            foreach (var type in Enum.GetNames(Scripts.Find("BattleStage.Scripts.Avatar.AvatarAnimationType")))
            {
                if (type == "none")
                {
                    continue;
                }
                var root = Add(Resources.CreatePrefab(type), SPRITE_STUDIO_ROOT);
                var data = (ScriptableObject)Scripts.Get(root, "DataAnimation");
                var animation = Activator.CreateInstance(animationType);
                Scripts.Set(animation, "Name", type);
                var animations = Array.CreateInstance(animationType, 1);
                animations.SetValue(animation, 0);
                Scripts.Set(data, "ListDataAnimation", animations);
                roots.Add(root);
            }
            var skillType = Scripts.Find("BattleStage.Scripts.Avatar.SkillAnimationSetting");
            var skills = (IList)Scripts.Get(script, "_skillSettings");
            for (var i = 0; i < AVATAR_SKILLS; i++)
            {
                skills.Add(Activator.CreateInstance(skillType));
            }
            // A voice for each type the battle asks for, its clips blank.
            var voiceType = Scripts.Find("BattleStage.Scripts.Avatar.VoiceSetting+Voice");
            var voiceTypes = Enum.GetValues(Scripts.Find("BattleStage.Scripts.Avatar.VoiceType"));
            var voices = Array.CreateInstance(voiceType, voiceTypes.Length);
            for (var i = 0; i < voices.Length; i++)
            {
                var voice = Activator.CreateInstance(voiceType);
                Scripts.Set(voice, "VoiceType", voiceTypes.GetValue(i));
                voices.SetValue(voice, i);
            }
            Scripts.Set(Scripts.Get(script, "VoiceSetting"), "Voices", voices);
            return avatar;
        }

        /// <summary>
        /// The battle scene's stage: the stage camera with the effect camera under it (found by name),
        /// and the background.
        /// </summary>
        public static void BuildBattleStage()
        {
            EngineLoop.FrameUpdate -= ReportBattleUnits;
            EngineLoop.FrameUpdate += ReportBattleUnits;
            var camera = Add<Camera>(Root("stage_cam")).gameObject;
            Child(camera, "effect_retract_camera").AddComponent<Camera>();
            Add(camera, "BattleStage.Scripts.Controller.BattleCamera");
            // The canvas the avatars' screen effects draw on (BattleAvatarScreenEffectController).
            Root("BackGroundAnimationCanvas");
            var background = Add(Root("BackGround"), "BattleStage.Scripts.Controller.BackGroundViewModel");
            Wire(background, "_targetPointGameObject");
            // The field's points by their names (BackGroundViewModel.Init).
            foreach (var point in new[] { "A", "B", "C", "D", "E" })
            {
                Child((GameObject)Scripts.Get(background, "_targetPointGameObject"), point);
            }
        }

        private static string _battleUnits;

        // Prints the units on the battle's stage, as the battle has set them up from the server's
        // battle (the names their status boxes are named with, and their HP), each time they change.
        private static void ReportBattleUnits()
        {
            var controller = Scripts.Instance(BATTLE_CONTROLLER);
            if (controller == null)
            {
                return;
            }
            var sides = new List<string>();
            foreach (var side in new[] { "PlayerPartyController", "EnemyPartyController" })
            {
                var units = new List<string>();
                foreach (var unit in (IEnumerable)Scripts.Get(Scripts.Get(controller, side), "AllBattleUnits"))
                {
                    var character = Scripts.Get(unit, "Character");
                    if (character == null)
                    {
                        continue;
                    }
                    var hp = Scripts.Get(Scripts.Get(character, "Status"), "HP");
                    units.Add(Scripts.Get(Scripts.Get(character, "MasterData"), "Name") + " HP " + Scripts.Get(hp, "Value") + "/" + Scripts.Get(Scripts.Get(hp, "UpperLimit"), "Value"));
                }
                sides.Add((side.StartsWith("Player") ? "party " : "enemies ") + string.Join(", ", units));
            }
            var report = string.Join("; ", sides);
            if (report != _battleUnits && !report.EndsWith("enemies "))
            {
                _battleUnits = report;
                Console.WriteLine("[start] battle: " + report);
            }
        }
    }
}
