/*
 * An equipment reward in a drop table, built from a JSON node (equipment_id, count, drop_rate) or
 * from explicit values. Unique is type, ID, count and rate joined by underscores, e.g.
 * Equipment_12_2_0.5. ToString leaves the rate out, so two lines may print alike yet have
 * different keys.
 */
using System;
using SimpleJSON;

namespace DebugScenes.DropSimulator.Model
{
	public class DropEquipment : IDropContent
	{
		public DropEquipment (JSONNode node)
		{
			ContentID = node ["equipment_id"].AsInt;
			Count = node ["count"].AsInt;
			DropRate = node ["drop_rate"].AsFloat;
		}

		public DropEquipment (int id, int count, float dropRate)
		{
			ContentID = id;
			Count = count;
			DropRate = dropRate;
		}

		#region IDropContent implementation

		public string Unique {
			get {
				return ContentType.ToString () + "_" + ContentID + "_" + Count + "_" + DropRate;
			}
		}

		public ContetntType ContentType {
			get {
				return ContetntType.Equipment;
			}
		}

		public int ContentID { get; private set; }

		public int Count { get; private set; }

		public float DropRate { get; private set; }

		#endregion

		#region Object
		public override string ToString ()
		{
			return string.Format ("ドロップタイプ:{0},ID:{1},数量:{2}", ContentType, ContentID, Count);
		}
		#endregion
	}
}
