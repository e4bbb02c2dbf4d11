/*
 * Lists four dialog modes; FilterByProject comes first, so it is the zero default.
 */
namespace VelvaVan.Core.Models.App.Enums
{
    public enum enOpeningProjectDialogMode
    {
        FilterByProject,
        AssignSolutions,
        AssignUnAssignedSolutions,
        CreateProfessionalService
    }
}
