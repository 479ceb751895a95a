using System.Collections.Generic;
using System.Linq;
using SimpleJSON;

namespace DebugScenes.DropSimulator.Model
{
	public class Wave
	{
		private int _step;
		private List<Enemy> _enemies;

		public Wave (JSONNode node)
		{
			_step = node ["step"].AsInt;
			var party = node ["party"];
			var formation = party ["formation"];
			// Only six formation slots are read; members beyond member6 are ignored.
			var members = new List<JSONNode> () { formation ["member1"], formation ["member2"], formation ["member3"], formation ["member4"], formation ["member5"], formation ["member6"] };
			// Missing slots are dropped, so a wave can hold fewer than six enemies.
			_enemies = members.Where (x => x != null).Select (x => new Enemy (x)).ToList ();
		}

		private Wave (int step, IEnumerable<Enemy> enemies)
		{
			_step = step;
			_enemies = enemies.ToList ();
		}

		/// <summary>
		/// Get all the drop information that will be dropped in this wave.
		/// </summary>
		public IEnumerable<IDropContent> GetDropedContents ()
		{
			// One result per enemy, including DropEmpty for enemies that drop nothing.
			return _enemies.Select (x => x.GetDropContent ());
		}

		/// <summary>
		/// Gets all drop group information for this Wave.
		/// </summary>
		public IEnumerable<DropGroup> GetDropGroups ()
		{
			return _enemies.Select (x => x.DropGroup);
		}

		/// <summary>
		/// Creates a copy of this Wave with cloned enemies.
		/// </summary>
		public Wave Clone ()
		{
			return new Wave (_step, _enemies.Select (x => x.Clone ()));
		}
	}
}
