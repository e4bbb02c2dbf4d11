namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// The kind of assembly an engineering judgement is asked for; None for the other request types.
    /// </summary>
    public enum enApplicationType
    {
        None,
        Penetration,
        Joint,
        CurtainWall,
        EndoShield,
        SteelProtection
    }
}
