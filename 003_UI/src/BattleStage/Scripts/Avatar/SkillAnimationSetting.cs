/*
 * Serializable pair of a skill animation type and a cut-in flag.
 */
using System;
using UnityEngine;

namespace BattleStage.Scripts.Avatar {
	[Serializable]
	public class SkillAnimationSetting {
		public SkillAimationType AnimationType;
		public bool UseCutIn;
	}
}
