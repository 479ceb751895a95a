/*
 * Base tree node for the skill customization editor: it holds keyed children and hands back
 * customized copies of serialized prototypes. The indexer looks up and replaces children by key.
 * GetOrCreate and SetWithoutOverride reuse a child when its key already holds the right type,
 * which keeps edited values across rebuilds. A generation counter ties this together: a rebuild
 * first increments the root's counter, each child reached during the rebuild is stamped with its
 * parent's value, and RemoveInvalidChildren then drops children whose stamp lags behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.Edit
{
	/// <summary>
	/// スキルカスタマイズエディター画面で生成するノードの基底クラス
	/// </summary>
	[Serializable]
	public class CustomizerTreeNode
	{
		#region Status
		/// <summary>
		/// この<see cref="CustomizerTreeNode"/>のキー
		/// </summary>
		[Hide, Serialize]
		public string Key;

		/// <summary>
		/// 項目の名称
		/// </summary>
		[Show, Serialize]
		public virtual string Caption { get; }

		/// <summary>
		/// 項目の説明
		/// </summary>
		[Show, Serialize]
		public virtual string Description { get { return null; } }
		#endregion
		#region Children
		/// <summary>
		/// 子ノード
		/// </summary>
		[Show, DontSerialize, Display((Seq)128)]
		public virtual List<CustomizerTreeNode> ChildNodes => _childNodes.Where(node => !node.IsEmpty).ToList();

		/// <summary>
		/// 子ノード
		/// </summary>
		[Serialize, Hide]
		protected List<CustomizerTreeNode> _childNodes = new List<CustomizerTreeNode>();

		/// <summary>
		/// 死んでいるかどうか
		/// <para>子ノードのIsEmptyがすべてTrueならTrue</para>
		/// </summary>
		[Hide]
		protected virtual bool IsEmpty
		{
			get
			{
				// A node with no children counts as empty, and so does one whose children are all
				// empty; ChildNodes hides such nodes from display without deleting them.
				if (_childNodes.IsNullOrEmpty()) return true;
				else return _childNodes.All(x => x.IsEmpty);
			}
		}

		/// <summary>
		/// 更新回数カウンタ
		/// </summary>
		[Hide]
		int _updateCounter = 0;

		/// <summary>
		/// 更新回数カウンタをインクリメント
		/// </summary>
		protected void IncrementUpdateCounter()
		{
			_updateCounter++;
		}

		/// <summary>
		/// 計画された更新が行われていないカスタマイズ項目を削除します
		/// </summary>
		protected void RemoveInvalidChildren()
		{
			// Example: after a rebuild raises this node's counter from 3 to 4, a child still
			// stamped 3 was not reached in that rebuild and is removed, while a child stamped 4
			// stays.
			_childNodes.RemoveAll(node => node._updateCounter < _updateCounter);
			// Recursion runs after the removal, so each surviving child prunes its own children
			// against its own freshly stamped counter.
			_childNodes.Foreach(node => node.RemoveInvalidChildren());
		}
		#endregion
#region Generator
		/// <summary>
		/// カスタマイズ値が設定された<see cref="JsonableBase"/>を生成
		/// </summary>
		/// <param name="key">JsonableBaseに対応するKey</param>
		/// <param name="original">本来使用されるJsonableBase</param>
		/// <returns>カスタマイズ値が適用されたJsonableBase</returns>
		protected T ApplyCustomize<T>(string key, T original)
			where T : JsonableBase
		{
			CustomizerTreeNode node = this[key];

			//キーが無ければ、オリジナルを返す
			if (node == null) return original;

			//キーが見つかったが、格納型がCustomizeEntryでなければオリジナルを返す
			CustomizeEntry entry = node as CustomizeEntry;
			// A key can hold a plain node rather than an entry; that case is logged and the
			// uncustomized original is used.
			if (entry == null)
			{
				UnityEngine.Debug.LogErrorFormat("キー:{0}のノード型は{1}です。CustomizeEntryにキャストできません。", key, node.GetType().Name);
				return original;
			}

			//CustomizeEntryが格納するジェイソン型が、generetor呼び出し元の想定する型と違っていたらオリジナルを返す
			JsonableBase retriveValue = entry.Jsonable;
			// Checked against T, the type the caller expects, so a stored value of another
			// prototype type is logged and ignored rather than applied.
			if (!(retriveValue is T))
			{
				UnityEngine.Debug.LogErrorFormat("キー:{0}の値型は{1}です。{2}にキャストできません。", key, retriveValue.GetType().Name, typeof(T).Name);
				return original;
			}

			//カスタマイズ値を書き込んだコピーを返す。
			return original.CloneWithCustomize((T)retriveValue);
		}

		/// <summary>
		/// 子ノードを取得・更新するインデクサ
		/// </summary>
		protected CustomizerTreeNode this[string key]
		{
			get
			{
				if (_childNodes == null) _childNodes = new List<CustomizerTreeNode>();
				// Linear search by key; key must not be null because Equals is called on it, and
				// the first match wins.
				return _childNodes.FirstOrDefault(x => key.Equals(x.Key));
			}
			set
			{
				CustomizerTreeNode oldVersion = this[key];
				if (oldVersion != null) _childNodes.Remove(oldVersion);
				// The indexer, not the caller, assigns Key, which keeps each node's Key equal to
				// the key it is stored under.
				value.Key = key;
				// The replaced node is removed and the new one appended, so replacing a key moves
				// it to the end of the child order.
				_childNodes.Add(value);
			}
		}

		/// <summary>
		/// 子ノードを取得、取得できなかった場合は新規生成して返す
		/// </summary>
		protected T GetOrCreate<T>(string key)
			where T : CustomizerTreeNode, new()
		{
			T node = this[key] as T;
			if (node is T)
			{
				// Stamping here is what protects a reused child from RemoveInvalidChildren in the
				// same rebuild.
				node._updateCounter = this._updateCounter;
				return node;
			}
			else
			{
				// A child of another type under this key is replaced through the indexer, and its
				// subtree is discarded.
				var newNode = new T();
				newNode._updateCounter = this._updateCounter;
				this[key] = newNode;
				return newNode;
			}
		}

		/// <summary>
		/// 子ノードを取得、取得できなかった場合は新規生成して返す
		/// </summary>
		protected T GetOrCreate<T>(string key, Func<T> generator)
			where T : CustomizerTreeNode
		{
			T tree = this[key] as T;
			if (tree is T)
			{
				tree._updateCounter = this._updateCounter;
				return tree;
			}
			else
			{
				var newNode = generator();
				this[key] = newNode;
				newNode._updateCounter = this._updateCounter;
				return newNode;
			}
		}

		/// <summary>
		/// <see cref="CustomizeEntry"/>を作成（すでに指定したキーで同じ型が作成済みの場合は作成しない）
		/// </summary>
		protected void SetWithoutOverride<T>(string key, T jsonable) where T : JsonableBase
		{
			var entry = this[key] as CustomizeEntry;
			// The type test uses T as inferred at the call site, so a call made with a base type
			// accepts any stored subtype and keeps it.
			if(entry != null && entry.Jsonable is T)//指定したキーで作成済み
			{
				entry._updateCounter = _updateCounter;
				// Returning early keeps the values already edited in this entry instead of
				// resetting them from the new jsonable.
				return;//上書きしない
			}
			//CustomizeEntry生成
			var customizeEntry = new CustomizeEntry(jsonable);
			customizeEntry._updateCounter = this._updateCounter;
			//セット
			this[key] = customizeEntry;
		}
#endregion
	}
}
