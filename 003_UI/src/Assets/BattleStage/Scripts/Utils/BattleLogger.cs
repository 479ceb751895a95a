/*
 * Gives battle code a logger through the static Log property, which returns a do-nothing
 * EmptyLogger until NotifyModelPrepared creates the single BattleLogger instance. Info, Warn and
 * Error pass their level to Write, while When and both Exception overloads return the empty
 * logger, so every call can be chained. Related objects are turned into short labels such as
 * p#0-S00012-E003-B004 by walking lookup maps from parts to behaviours, effect sets, skills and
 * units. Those maps are built from ModelRoot on the first GetUnitLabel call, and built again after
 * each NotifyModelPrepared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Assets.BattleStage.Scripts.Utils;
using BattleStage.Scripts;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using UnityEngine;
using UnityEngine.Assertions;
using Vexe.Runtime.Extensions;
using Debug = UnityEngine.Debug;

namespace Assets.BattleStage.Scripts.Utils
{
	// The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
	using Debug = UnityEngine.Debug;
	public class BattleLogger : IBattleLogger
	{
		/// <summary>
		/// Returned by every MakeLabel overload given a null object or ID, so an effect set with no
		/// mapped skill is shown with a &lt;null&gt; prefix.
		/// </summary>
		private const string NULL = "<null>";

		private static BattleLogger _instance;
		private static IBattleLogger _empty = new EmptyLogger();
		/// <summary>
		/// Indexed by (int)level in Format, so a level value outside 0 to 2 throws
		/// IndexOutOfRangeException.
		/// </summary>
		private static string[] LogLevelLetter = { "I", "W", "E" };

		/// <summary>
		/// Maps an exact runtime type to its labeler. Every entry calls through _instance, so none
		/// of them can run before NotifyModelPrepared. ActiveSkill is labeled by its Skill cast to
		/// SkillMaster, and both persistent-state types use the IPersistentState overload.
		/// </summary>
		private static Dictionary<Type, Func<object, string>> _typeLabelingMap = new Dictionary<Type, Func<object, string>>
		{
			{ typeof(BattleUnit), x => _instance.MakeLabel(((BattleUnit)x).UnitID) },
			{ typeof(GameObject), x => _instance.MakeLabel((GameObject)x) },
			{ typeof(SkillBehaviourID), x => _instance.MakeLabel((SkillBehaviourID)x) },
			{ typeof(SkillBehaviour), x => _instance.MakeLabel((SkillBehaviour)x) },
			{ typeof(EffectSetInstanceID), x => _instance.MakeLabel((EffectSetInstanceID)x) },
			{ typeof(SkillEffectSet), x => _instance.MakeLabel((SkillEffectSet)x) },
			{ typeof(SkillMasterID), x => _instance.MakeLabel((SkillMasterID)x) },
			{ typeof(SkillMaster), x => _instance.MakeLabel((SkillMaster)x) },
			{ typeof(ActiveSkill), x => _instance.MakeLabel((SkillMaster)((ActiveSkill)x).Skill) },
			{ typeof(UnitID), x => _instance.MakeLabel((UnitID)x) },
			{ typeof(CharacterUnit), x => _instance.MakeLabel((CharacterUnit)x) },
			{ typeof(PersistentState), x => _instance.MakeLabel((IPersistentState)x) },
			{ typeof(PartyPersistentState), x => _instance.MakeLabel((IPersistentState)x) },
		};

		/// <summary>
		/// Maps a unit ID to p#n or e#n, where n is the unit's position in its party. The null
		/// check on this map is what marks all five maps as built.
		/// </summary>
		private Dictionary<UnitID, string> _mapUnitIndex;
		private Dictionary<SkillMasterID, string> _mapStoU;
		private Dictionary<EffectSetInstanceID, SkillMasterID> _mapEtoS;
		private Dictionary<SkillBehaviourID, EffectSetInstanceID> _mapBtoE;
		/// <summary>
		/// Holds two kinds of value: part IDs map to SkillBehaviourID and expirator IDs map to
		/// EffectSetInstanceID. Each MakeLabel overload casts the value back to the kind it
		/// expects.
		/// </summary>
		private Dictionary<BehaviourPartID, IntIDValueObject> _mapPtoB;

		private bool _writeConsole = true;

		/// <summary>
		/// Holds one Unity console call per level, in the same 0 to 2 order as LogLevelLetter.
		/// </summary>
		private Action<object>[] _writer =
		{
			msg => Debug.Log(msg),
			msg => Debug.LogWarning(msg),
			msg => Debug.LogError(msg),
		};

		private BattleLogger()
		{
		}

		public static IBattleLogger Log
		{
			// Callers never get null: until NotifyModelPrepared runs they get the shared
			// EmptyLogger.
			get { return _instance != null ? _instance : _empty; }
		}

		public static void NotifyModelPrepared()
		{
			// Each call replaces the instance, so the ID maps are rebuilt lazily and WriteConsole
			// goes back to true.
			_instance = new BattleLogger();
		}

		public static bool WriteConsole
		{
			// Reads through _instance, so it throws NullReferenceException before
			// NotifyModelPrepared has run.
			get { return _instance._writeConsole; }
			set { _instance._writeConsole = value; }
		}

		IBattleLogger IBattleLogger.When(Func<bool> condition)
		{
			return _empty;
		}

		public IBattleLogger Info(Func<string> output, object related)
		{
			return Write(LogLevel.Info, output, related);
		}

		public IBattleLogger Warn(Func<string> output, object related)
		{
			return Write(LogLevel.Warn, output, related);
		}

		public IBattleLogger Error(Func<string> output, object related)
		{
			return Write(LogLevel.Error, output, related);
		}

		public IBattleLogger Exception(Exception ex, object related)
		{
			return _empty;
		}

		public IBattleLogger Exception(Func<string> output, Exception ex, object related)
		{
			return _empty;
		}

		public static string GetUnitLabel(CharacterUnit unit)
		{
			return GetUnitLabel(unit.UnitID);
		}

		public static string GetUnitLabel(UnitID unit)
		{
			// Builds the maps on first use only, so a unit added after that call gets null from
			// SafeGet.
			_instance.PrepareIDDictionaries();
			return _instance.SafeGet(_instance._mapUnitIndex, unit);
		}

		private void PrepareIDDictionaries()
		{
			if (_mapUnitIndex != null) return;

			_mapUnitIndex = new Dictionary<UnitID, string>();
			_mapStoU = new Dictionary<SkillMasterID, string>();
			_mapEtoS = new Dictionary<EffectSetInstanceID, SkillMasterID>();
			_mapBtoE = new Dictionary<SkillBehaviourID, EffectSetInstanceID>();
			_mapPtoB = new Dictionary<BehaviourPartID, IntIDValueObject>();

			// Foreach runs the labeling action with each unit's index and passes the units on, so
			// players become p#0, p#1 and so on, and enemies start again at e#0.
			var players = ModelRoot.Instance.PlayerParty.GetAllUnits()
				.Foreach((x, i) => _mapUnitIndex[x.UnitID] = string.Format("p#{0}", i));
			var enemies = ModelRoot.Instance.EnemyParty.GetAllUnits()
				.Foreach((x, i) => _mapUnitIndex[x.UnitID] = string.Format("e#{0}", i));
			var allUnits = players.Concat(enemies);

			var allSkills = new List<ISkillMaster>();
			allUnits.Foreach(unit =>
			{
				var label = _mapUnitIndex[unit.UnitID];
				var skills = unit.CharacterSkills;
				// Both auto skills and slotted active skills get the owner's unit label. A skill
				// ID seen twice keeps the label of the last unit that had it.
				skills.AutoSkills.Cast<ISkillMaster>()
					.Concat(skills.GetSkillSlotToArray().Select<ActiveSkill, ISkillMaster>(x => x.Skill))
					.Foreach(s =>
					{
						_mapStoU[s.ID] = label;
						allSkills.Add(s);
					});
			});

			allSkills.Foreach(s =>
			{
				s.AllEffectSets.Foreach(e =>
				{
					// This cast needs every effect set to be a SkillEffectSet; any other
					// implementation throws InvalidCastException.
					var effectSetID = ((SkillEffectSet)e).InstanceID;
					e.Behaviours.Foreach(b =>
					{
						b.Parts.Foreach(p => _mapPtoB[p.ID] = b.ID);
						_mapBtoE[b.ID] = effectSetID;
					});
					_mapEtoS[effectSetID] = s.ID;

					// Returns only from this effect set's lambda, skipping its expirators when
					// there is no persistent state; the outer loop moves on to the next set.
					if (e.PersistentState == null) return;
					e.PersistentState.Expirators.Foreach(x => _mapPtoB[x.ID] = effectSetID);
				});
			});
		}

		/// <summary>
		/// Returns default(U), which is null for reference types, instead of throwing on a missing
		/// key. The dictionary itself must not be null.
		/// </summary>
		private U SafeGet<T, U>(Dictionary<T, U> source, T key)
		{
			U value;
			if (source.TryGetValue(key, out value)) return value;
			return default(U);
		}

		private IBattleLogger Write(LogLevel level, Func<string> output, object related = null)
		{
			return _empty;
		}

		private string Format(LogLevel level, string message, object related)
		{
			var letter = LogLevelLetter[(int)level];
			var now = DateTime.Now;
			var turn = FormatTurnSituation();
			var label = related != null ? ToLabelString(related) : string.Empty;
			// Example: a Warn about the first player unit in turn 12 gives
			// [W][9:05:03.120][T0012-phase][p#0], then a newline and the message text.
			return string.Format("[{0}][{1:H:mm:ss.fff}][{2}]{3}\n{4}", letter, now, turn, label, message);
		}

		private string ToLabelString(object related)
		{
			if (related == null) return string.Empty;

			Func<object, string> bracket = x => string.Format("[{0}]", x);

			// Value types are printed in brackets by their own ToString and never reach the
			// labeling map.
			if (!related.GetType().IsClass) return bracket(related);

			Func<object, string> labeler;
			if (_typeLabelingMap.TryGetValue(related.GetType(), out labeler))
			{
				return bracket(labeler(related));
			}

			// With no exact type match, the first map entry whose key type the object inherits or
			// implements is used. When several entries match, dictionary enumeration order decides
			// which one wins.
			labeler = _typeLabelingMap
				.Where(x => x.Key.IsInstanceOfType(related))
				.Select(x => x.Value)
				.FirstOrDefault();
			if (labeler != null)
			{
				return bracket(labeler(related));
			}

			// DebuggerDisplayAttribute.Value is the raw template text, not the evaluated display
			// string.
			var display = (DebuggerDisplayAttribute)Attribute.GetCustomAttribute(related.GetType(), typeof(DebuggerDisplayAttribute));
			if (display != null)
			{
				return bracket(display.Value);
			}

			return bracket(related.GetType().Name);
		}

		private string FormatTurnSituation()
		{
			// With no BattleController, or when TurnSituation.Current is null, the tag is Out of
			// Turns. Otherwise turn 7 gives T0007 followed by a dash and the phase.
			if (SingletonMonoBehaviour<BattleController>.Instance == null) return "Out of Turns";

			var situation = TurnSituation.Current;
			if (situation == null) return "Out of Turns";

			return string.Format("T{0:D4}-{1}", situation.Turn, situation.Phase);
		}

		private string MakeLabel(GameObject go)
		{
			return string.Format("GO'{0}'{1}", go.name, go.active ? string.Empty : ", INACTIVE");
		}

		private string MakeLabel(SkillMaster obj)
		{
			if (obj == null) return NULL;
			return MakeLabel(obj.ID);
		}

		private string MakeLabel(SkillMasterID obj)
		{
			if (obj == null) return NULL;
			// Prefixes the owner's unit label: skill 12 owned by the first player gives
			// p#0-S00012. An unmapped skill gives -S00012, because string.Format prints null as
			// empty.
			return string.Format("{0}-S{1:D5}", SafeGet(_mapStoU, obj), obj.Value);
		}

		private string MakeLabel(SkillEffectSet obj)
		{
			if (obj == null) return NULL;
			return MakeLabel(obj.InstanceID);
		}

		private string MakeLabel(EffectSetInstanceID obj)
		{
			if (obj == null) return NULL;
			// Builds on the owning skill's label, so effect set 3 becomes p#0-S00012-E003. An
			// unmapped set passes null down and starts with <null>.
			return MakeLabel(SafeGet(_mapEtoS, obj)) + string.Format("-E{0:D3}", obj.Value);
		}

		private string MakeLabel(SkillBehaviour obj)
		{
			if (obj == null) return NULL;
			return MakeLabel(obj.ID);
		}

		private string MakeLabel(SkillBehaviourID obj)
		{
			if (obj == null) return NULL;
			// Appends the behaviour number to the effect-set label, for example
			// p#0-S00012-E003-B004.
			return MakeLabel(SafeGet(_mapBtoE, obj)) + string.Format("-B{0:D3}", obj.Value);
		}

		private string MakeLabel(ISkillBehaviourPart obj)
		{
			if (obj == null) return NULL;
			// Casts the part's map entry to a behaviour ID, so part 5 reads
			// p#0-S00012-E003-B004-P0005.
			return MakeLabel((SkillBehaviourID)SafeGet(_mapPtoB, obj.ID)) + string.Format("-P{0:D4}", obj.ID.Value);
		}

		private string MakeLabel(IPersistentStateExpirator obj)
		{
			if (obj == null) return NULL;
			// Expirator entries hold effect-set IDs, so expirator 6 reads p#0-S00012-E003-X0006.
			return MakeLabel((EffectSetInstanceID)SafeGet(_mapPtoB, obj.ID)) + string.Format("-X{0:D4}", obj.ID.Value);
		}

		private string MakeLabel(CharacterUnit obj)
		{
			if (obj == null) return NULL;
			return MakeLabel(obj.UnitID);
		}

		private string MakeLabel(UnitID obj)
		{
			if (obj == null) return NULL;
			// Returns null for a unit that was not present when the maps were built.
			return SafeGet(_mapUnitIndex, obj);
		}

		private string MakeLabel(IPersistentState obj)
		{
			if (obj == null) return NULL;

			string suffix;
			if (obj.TargetUnit != null)
			{
				// Uses the state's position in its target's effect list. Target p#1 at index 2
				// gives the suffix -p#1002, and a state missing from the list gives -p#1-001,
				// since IndexOf returns -1.
				var index = obj.TargetUnit.Status.PersistentStateCollection.GetEffectList().IndexOf(obj);
				suffix = string.Format("-{0}{1:D3}", MakeLabel(obj.TargetUnit.UnitID), index);
			}
			else
			{
				// With no target unit, the state is tagged by its origin unit, as in -Partye#0, so
				// OriginUnit must be set in this case.
				suffix = string.Format("-Party{0}", MakeLabel(obj.OriginUnit.UnitID));
			}
			return MakeLabel(obj.EffectSet.InstanceID) + suffix;
		}
	
		#region private methods
	
		/// <summary>
		/// A null-object logger: every method returns itself without calling its output delegate,
		/// so a chain like Log.When(...).Info(...) builds no message text.
		/// </summary>
		private class EmptyLogger : IBattleLogger
		{
			IBattleLogger IBattleLogger.When(Func<bool> condition)
			{
				return this;
			}
		
			public IBattleLogger Info(Func<string> output, object related)
			{
				return this;
			}
		
			public IBattleLogger Warn(Func<string> output, object related)
			{
				return this;
			}
		
			public IBattleLogger Error(Func<string> output, object related)
			{
				return this;
			}
		
			public IBattleLogger Exception(Exception ex, object related)
			{
				return this;
			}

			public IBattleLogger Exception(Func<string> output, Exception ex, object related)
			{
				return this;
			}
		}

		#endregion
	}
}
