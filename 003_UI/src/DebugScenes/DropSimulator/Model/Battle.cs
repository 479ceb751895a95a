/*
 * Models one battle as a list of waves read from JSON and answers drop queries by flattening over
 * every wave's enemies. GetDropedContents asks each enemy for one drop, GetDropableContetnts
 * groups every listed content of every drop group by Unique, and DropableCount counts drop groups.
 * Clone rebuilds the battle from cloned waves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;

namespace DebugScenes.DropSimulator.Model
{
	public class Battle
	{
		public int ID { get; private set; }

		private List<Wave> _waves;

		public Battle (JSONNode node)
		{
			ID = node ["id"].AsInt;
			_waves = node ["waves"].AsArray.Children.Select (x => new Wave (x)).ToList ();
		}

		private Battle (int id, IEnumerable<Wave> waves)
		{
			ID = id;
			_waves = waves.ToList ();
		}

		/// <summary>
		/// このバトルでドロップするすべてのアイテム情報を返す
		/// </summary>
		public IEnumerable<IDropContent> GetDropedContents ()
		{
			return _waves.SelectMany (x => x.GetDropedContents ());
		}

		/// <summary>
		/// どの敵（対応するドロップグループ）からも排出する可能性があるすべてのドロップコンテンツを返す
		/// </summary>
		public IEnumerable<IGrouping<string, IDropContent>> GetDropableContetnts ()
		{
			return _waves.SelectMany (x => x.GetDropGroups ()).SelectMany (x => x.DropContents).GroupBy (x => x.Unique);
		}

		/// <summary>
		/// 指定したコンテンツを想定されているドロップ率通りに排出する敵の数を返す
		/// </summary>
		public int DropableCount (string unique)
		{
			// Counts drop groups, not entries: a group listing the same Unique twice still adds
			// one, and a group without it adds nothing.
			return _waves.SelectMany (x => x.GetDropGroups ()).Count (x => x.DropContents.Any (y => y.Unique == unique));
		}

		public Battle Clone ()
		{
			return new Battle (ID, _waves.Select (x => x.Clone ()));
		}
	}
}
