/*
 * Wraps one enemy entry from the JSON. The same node goes to DropGroup with the level as its ID
 * and the name as its comment, so drops are read from that node's dropItems. Drop requests pass
 * straight to the group. Clone clones the group, which draws a new roll.
 */
using SimpleJSON;

namespace DebugScenes.DropSimulator.Model
{
	public class Enemy
	{
		string _name;
		int _level;
		DropGroup _dropGroup;
		int _dropGold;

		public Enemy (JSONNode node)
		{
			_name = node ["name"].Value;
			_level = node ["level"].AsInt;
			_dropGold = node ["dropGold"].AsInt;
			_dropGroup = new DropGroup (node, _level, _name);
		}

		private Enemy (string name, int level, int dropGold, DropGroup dropGroup)
		{
			_name = name;
			_level = level;
			_dropGold = dropGold;
			_dropGroup = dropGroup;
		}

		public DropGroup DropGroup {
			get { return _dropGroup; }
		}

		public IDropContent GetDropContent ()
		{
			return _dropGroup.GetDropContent ();
		}

		public Enemy Clone ()
		{
			return new Enemy (_name, _level, _dropGold, _dropGroup.Clone ());
		}
	}
}
