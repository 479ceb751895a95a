/*
 * Describes one selectable voice pattern: its id, button label, asset naming parts and an optional
 * publish window. GetAssetName and GetAssetBundleName combine the stored parts with a character
 * group resource id. IsPublishing checks the window against local time.
 */
using System;

namespace Program.Scripts.Domains.Character.VoicePattern
{
	public class VoicePattern
	{
		public uint ID { get; private set; }
		public string ButtonText { get; private set; }
		private const string ASSET_FORMAT_WOMAN = "Vo_Woman_{0}_{1}";
		private const string ASSET_FORMAT_MAN = "Vo_Man_{0}_{1}";
		private readonly uint _priority;
		private readonly string _resourceSuffix;
		private readonly string _assetBundlePrefix;
		private DateTime? _startDate;
		private DateTime? _endDate;

		public VoicePattern(
			uint id,
			string buttonText,
			uint priority,
			string resourceSuffix,
			string assetBundlePrefix,
			DateTime? startDate,
			DateTime? endDate
		)
		{
			ID = id;
			ButtonText = buttonText;
			_priority = priority;
			_resourceSuffix = resourceSuffix;
			_assetBundlePrefix = assetBundlePrefix;
			_startDate = startDate;
			_endDate = endDate;
		}

		/// <summary>
		/// Picks the woman or man format. Example: group "0001" and suffix "A" for a woman give
		/// "Vo_Woman_0001_A".
		/// </summary>
		public string GetAssetName(string characterGroupResourceID, bool isWoman)
		{
			return string.Format(
				isWoman ? ASSET_FORMAT_WOMAN : ASSET_FORMAT_MAN,
				characterGroupResourceID,
				_resourceSuffix
			);
		}

		public string GetAssetBundleName(string characterGroupResourceID)
		{
			// The whole path is lowercased. Example: prefix "Voice" and group "Ab" give
			// "voice/ab".
			return $"{_assetBundlePrefix}/{characterGroupResourceID}".ToLower();
		}

		/// <summary>
		/// The start is inclusive and the end exclusive; a null bound leaves that side open. Uses
		/// DateTime.Now, so the comparison is in local time.
		/// </summary>
		public bool IsPublishing()
		{
			var now = DateTime.Now;
			if (_startDate != null && now.CompareTo(_startDate) < 0)
			{
				return false;
			}
			if (_endDate == null)
			{
				return true;
			}
			if (now.CompareTo(_endDate) >= 0)
			{
				return false;
			}
			return true;
		}
	}
}
