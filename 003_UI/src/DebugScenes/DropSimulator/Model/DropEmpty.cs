/*
 * Stands for a roll that yields nothing: type None with zero ID, count and rate. Unique is
 * concatenated without separators, giving None000, so every empty drop shares one grouping key.
 */
using System;

namespace DebugScenes.DropSimulator.Model
{
	public class DropEmpty : IDropContent
	{
		public DropEmpty ()
		{
		}

		#region implemented abstract members of IDropContent

		public string Unique {
			get {
				return ContentType.ToString () + ContentID + Count + DropRate;
			}
		}

		public ContetntType ContentType {
			get {
				return ContetntType.None;
			}
		}

		public int ContentID {
			get {
				return 0;
			}
		}

		public int Count {
			get {
				return 0;
			}
		}

		public float DropRate {
			get {
				return 0f;
			}
		}

		#endregion

		#region Object

		public override string ToString ()
		{
			return "ドロップ無し";
		}

		#endregion
	}
}
