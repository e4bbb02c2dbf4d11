/*
 * Copies a document's metadata into a request whose properties are all filled once by Initialize.
 * Only ApplicationId and ParentId have public setters, so callers can replace those two after
 * mapping.
 */
using System;
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json.Linq;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class DocumentInfoRequest
    {
        public string ApplicationId { get; set; }
        
        public string Id { get; private set; }
        
        public string ContentType { get; private set; }

        public string Name { get; private set; }

        public string ModifiedBy { get; private set; }

        public int Size { get; private set; }

        public string ParentId { get; set; }

        public string Md5Hash { get; private set; }

        /// <summary>
        /// Leaves every string null and Size at 0. Afterwards, code outside the class can set only
        /// ApplicationId and ParentId.
        /// </summary>
        public DocumentInfoRequest()
        {
        }

        /// <summary>
        /// Maps the document's metadata for the upload. The content itself goes through
        /// DocumentContentRequest.
        /// </summary>
        public DocumentInfoRequest(Document document)
        {
            this.Initialize(document);
        }

        private void Initialize(Document document)
        {
            this.Id = document.ID.ToString();
            this.Name = document.Name;
            // Taken from the document's own Size, not from the length of its Content, which is
            // what DocumentContentRequest counts.
            this.Size = document.Size;
            this.ModifiedBy = document.UserEmailModifiedBy;
            this.ContentType = document.ContentType;
            this.ApplicationId = document.ApplicationId;
			// The "D" format gives the hyphenated 36-character form without braces.
			this.ParentId = document.ProfessionalServiceId.ToString("D");
            this.Md5Hash = document.Md5Hash;
        }
    }
}
