/*
 * SetArenaClassID stores the class ID and instantiates the arena class icon prefab twice, under
 * two separate nodes, giving each copy the same ID; PlayJingle plays the rank-up jingle.
 */
using UI.Scripts.Sound;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class ClassUpPopupView : MonoBehaviour
    {
        [SerializeField] private Transform _arenaIcon1Node = null;
        [SerializeField] private Transform _arenaIcon2Node = null;

        [SerializeField] private GameObject ArenaIconClassObj = null;
        private bool _isInit;
        private int _arenaclassid = -1;


        public void SetArenaClassID(int arenaclassid)
        {
            _arenaclassid = arenaclassid;

            // Each call adds new copies under both nodes without removing earlier ones, so calling
            // it twice leaves four icons.
            GameObject go1 = GameObject.Instantiate(ArenaIconClassObj, _arenaIcon1Node);
            go1.GetComponent<ArenaClassIconView>().SetArenaClassID(_arenaclassid);

            GameObject go2 = GameObject.Instantiate(ArenaIconClassObj, _arenaIcon2Node);
            go2.GetComponent<ArenaClassIconView>().SetArenaClassID(_arenaclassid);
        }

        public void PlayJingle()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.RankUp);
        }
    }
}
