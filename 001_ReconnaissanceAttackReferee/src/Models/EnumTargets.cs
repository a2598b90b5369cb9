namespace ReconnaissanceAttackReferee.Models
{
    /// <summary>
    /// The 16 targets by name; the value is the target ID the controller reports and the number
    /// of the form's target{i} control that carries the name as its Tag.
    /// </summary>
    public enum EnumTargets
    {
        A1 = 1,
        A2,
        A3,
        A4,
        B1,
        B2,
        B3,
        B4,
        B5,
        B6,
        C1,
        C2,
        C3,
        C4,
        C5,
        C6
    }
}
