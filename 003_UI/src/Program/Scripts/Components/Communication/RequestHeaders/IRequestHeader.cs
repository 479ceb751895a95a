namespace Program.Scripts.Components.Communication.RequestHeaders
{
    /// <summary>
    /// One HTTP header that ApiClient adds to every request.
    /// </summary>
    public interface IRequestHeader
    {
        string Name { get; }

        string Value { get; }
    }
}
