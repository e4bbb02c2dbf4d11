/*
 * Holds a single external-id string constant used by guided search.
 */
namespace VelvaVan.Core.Constants
{
    public static class GuidedSearchExternalIds
    {
        public const string csInputCustomValue               = "Input: [Pipe Diameter]";
    }
}
