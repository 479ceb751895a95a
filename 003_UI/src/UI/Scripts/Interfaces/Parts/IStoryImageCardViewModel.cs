/*
 * An image view model with a title added.
 */
namespace UI.Scripts.Interfaces.Parts
{
    public interface IStoryImageCardViewModel : IImageViewModel
    {
        string Title { get; }
    }
}
