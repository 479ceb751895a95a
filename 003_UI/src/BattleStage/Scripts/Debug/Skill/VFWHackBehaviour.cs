/*
 * Extends BetterBehaviour so that a change of GameObject name invalidates the persistent ID.
 * GetPersistentId compares the stored name with the current one. On a mismatch it logs, stores the
 * new name, resets the base ID and calls the OnPrefabDuplicated hook, and only then runs the base
 * method.
 */
using System.Reflection;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill
{
    /// <summary>
    /// VFWのスクリプトマクロにバグがある為、ビヘイビアクラスの名前を抽出するクラスの修正。
    /// 対応できる箇所を不一致の名前で再確認し正しいIDを入力し直す仕様。
    /// </summary>
    public class VFWHackBehaviour : BetterBehaviour
    {
        [Hide, DontSerialize, SerializeField]private string _lastname = "\\/";

        public override int GetPersistentId()
        {
            if(_lastname != null && _lastname != gameObject.name)
            {
                UnityEngine.Debug.LogErrorFormat("以前と名前が違うのでPersistentIDをリセットする！ 旧{0}、新{1}", _lastname, gameObject.name);
                _lastname = gameObject.name;

                // Reflection writes -1 into BaseBehaviour's private instance field _id before
                // base.GetPersistentId runs, so the base call reads the reset value.
                var name = typeof(BaseBehaviour).GetField("_id", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetField);
                name.SetValue(this, -1);
                OnPrefabDuplicated();
            }
            return base.GetPersistentId();
        }

        /// <summary>
        /// このインスタンスがプレハブのマスターから複製された時に呼ばれます。
        /// </summary>
        protected virtual void OnPrefabDuplicated()
        {

        }
    }
}
