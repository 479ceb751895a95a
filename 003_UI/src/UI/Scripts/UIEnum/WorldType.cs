namespace UI.Scripts.UIEnum {
    /// <summary>
    /// A world, by the world ID of the master data.
    /// </summary>
    public enum WorldType {
        Neoland = 1,
        Mystrea = 2,
    }
}
