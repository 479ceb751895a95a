/*
 * Holds one weighted drop table and picks a single entry from it. Entries come either from a
 * node's items array with snake_case keys or from an enemy node's dropItems array with id, count
 * and dropRate. Each entry's type string selects one of the three content classes, and any other
 * type throws InvalidCastException. A roll from Random.ForDrop is drawn once per instance, and
 * GetDropContent compares it with running sums of the rates.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Domain;
using SimpleJSON;
using System.Linq;

namespace DebugScenes.DropSimulator.Model
{
	public class DropGroup
	{
		private readonly List<IDropContent> _dropContents;
		public int ID { get; private set; }

		public string Comment { get; private set; }

		public List<IDropContent> DropContents {
			get { return _dropContents; }
		}

		private readonly float _probability;

		public DropGroup (JSONNode node)
		{
			ID = node ["id"].AsInt;
			Comment = node ["comment"].Value;
			_dropContents = node ["items"].AsArray.Children.Select (x => {
				var type = x ["type"].Value;
				switch (type) {
				case "character":
					return new DropCharacter (x) as IDropContent;
				case "equipment":
					return new DropEquipment (x) as IDropContent;
				case "item":
					return new DropItem (x) as IDropContent;
				default:
					throw new InvalidCastException (string.Format ("Type:{0}は想定されていません", type));
				}
			}).ToList ();
			// Stored once, so repeated GetDropContent calls on one instance return the same
			// result. Clone shares the content list but draws a fresh roll.
			_probability = BattleStage.Scripts.Domain.Random.ForDrop.value;
		}

		public DropGroup (JSONNode node, int id, string comment)
		{
			ID = id;
			Comment = comment;
			_dropContents = node ["dropItems"].AsArray.Children.Select (x => {
				var type = x ["type"].Value;
				switch (type) {
				case "character":
					return new DropCharacter (x ["id"].AsInt, x ["count"].AsInt, x ["dropRate"].AsFloat) as IDropContent;
				case "equipment":
					return new DropEquipment (x ["id"].AsInt, x ["count"].AsInt, x ["dropRate"].AsFloat) as IDropContent;
				case "item":
					return new DropItem (x ["id"].AsInt, x ["count"].AsInt, x ["dropRate"].AsFloat) as IDropContent;
				default:
					throw new InvalidCastException (string.Format ("Type:{0}は想定されていません", type));
				}
			}).ToList ();
			_probability = BattleStage.Scripts.Domain.Random.ForDrop.value;
		}

		private DropGroup (int id, string comment, List<IDropContent> dropContents)
		{
			ID = id;
			Comment = comment;
			_dropContents = dropContents;
			_probability = BattleStage.Scripts.Domain.Random.ForDrop.value;
		}

		/// <summary>
		/// ドロップグループからドロップを1つ取得する
		/// </summary>
		public IDropContent GetDropContent ()
		{
			if (_dropContents == null || !_dropContents.Any ()) {
				return new DropEmpty ();
			}

			float sumDropRate = 0;
			foreach (var dropContent in _dropContents) {
				sumDropRate += dropContent.DropRate;
				// Example: with rates 0.2 and 0.3 and a roll of 0.35, the sum 0.2 is passed, then
				// 0.5 reaches it and the second entry is returned. A roll of 0.6 exceeds the total
				// and falls through to DropEmpty.
				if (_probability <= sumDropRate) {
					return dropContent;
				}
			}
			return new DropEmpty ();
		}

		public DropGroup Clone ()
		{
			return new DropGroup (ID, Comment, _dropContents);
		}
	}
}
