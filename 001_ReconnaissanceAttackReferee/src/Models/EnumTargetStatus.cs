namespace ReconnaissanceAttackReferee.Models
{
    /// <summary>
    /// A target's state on the board: drawn but missed (the default), neutral, or found.
    /// </summary>
    public enum EnumTargetStatus
    {
        Unexposed,
        Nomal,
        Exposed
    }
}
