/*
 * Adds one PresentListCardView per present view model under a node. Bind appends without clearing,
 * and ClearNodes removes every child of that node.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Present;
using UI.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class SlideListIView : MonoBehaviour
    {
        [SerializeField] GameObject _presentListCardNode;
        [SerializeField] PresentListCardView _presentListCardView;
        

        public void Bind(List<IPresentViewModel> list)
        {
	        // A null list throws at this loop; an empty one adds nothing.
	        foreach (var presentViewModel in list)
	        {
		       var presentListCardView = Instantiate(_presentListCardView, _presentListCardNode.transform);
		       presentListCardView.Bind(presentViewModel);
	        }

        }

        public void ClearNodes()
        {
            _presentListCardNode.transform.DestroyChildren();
        }
    }
}
