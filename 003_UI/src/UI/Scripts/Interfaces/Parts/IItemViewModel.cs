
/*
 * Item display: visibility, an icon image, a name and an amount.
 */
namespace UI.Scripts.Interfaces.Parts
{
    public interface IItemViewModel
    {
        bool IsVisible { get; }
        IImageViewModel Icon { get; }
        string Name { get; }
        int Amount { get; }
    }
}
