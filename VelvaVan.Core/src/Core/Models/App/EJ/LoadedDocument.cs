/*
 * Describes a loaded document by its type, name, file path and byte size, with no logic.
 */
using VelvaVan.Standard.Models.App.Enums;

namespace VelvaVan.Core.Models.App.EJ
{
    public class LoadedDocument
    {
        public enDocumentType DocumentType { get; set; }

        public string DocumentName { get; set; }

        public string FilePath { get; set; }

        public long Size { get; set; }
    }
}
