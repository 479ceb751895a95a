/*
 * Immutable pair of a pickup slide's current index and whether it moves to the next item.
 */
namespace UI.Scripts.Interfaces.Gacha
{
	public class PickupSlideStatus
	{
		public int CurrentIndex {get;}
		public bool IsSlideNext {get;}

		public PickupSlideStatus(int currentIndex, bool isSlideNext)
		{
			CurrentIndex = currentIndex;
			IsSlideNext = isSlideNext;
		}
	}
}
