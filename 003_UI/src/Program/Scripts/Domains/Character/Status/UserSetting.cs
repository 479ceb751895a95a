/*
 * Holds a character's per-user flags. The lock state is a ReactiveProperty, so subscribers see
 * changes. Ownership is fixed at construction. The party-organized and partner flags change only
 * through the two setters marked obsolete. If omitted, a setting is owned, not organized and not a
 * partner.
 */
using System;
using Program.Scripts.Domains.Base;
using Program.Scripts.Domains.Character.Table;
using UnityEngine;
using UniRx;

namespace Program.Scripts.Domains.Character.Status
{
	public class UserSetting
	{
		public UserSetting(
			bool isLock,
			bool isOwn = true,
			bool isOrganzed = false,
			bool isPartner = false
		)
		{
			IsLock = new ReactiveProperty<bool>(isLock);
			IsOwn = isOwn;
			IsOrganzed = isOrganzed;
			IsPartner = isPartner;
		}

		/// <summary>
		/// ロック状態
		/// </summary>
		public ReactiveProperty<bool> IsLock { get; }

		/// <summary>
		/// 所有状態
		/// </summary>
		public bool IsOwn { get; }

		/// <summary>
		/// 編成状態
		/// </summary>
		public bool IsOrganzed { get; private set; }

		/// <summary>
		/// 相棒状態
		/// </summary>
		public bool IsPartner { get; private set; }

		[System.Obsolete("回避処置 あとでちゃんと作る できるだけ使わないように")]
		public void SetPartner(bool isPartner) => IsPartner = isPartner;

		[System.Obsolete("回避処置 あとでちゃんと作る できるだけ使わないように")]
		public void SetOrganzed(bool isOrganzed) => IsOrganzed = isOrganzed;
	}
}
