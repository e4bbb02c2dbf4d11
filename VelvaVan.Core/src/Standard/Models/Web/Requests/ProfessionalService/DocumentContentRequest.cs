/*
 * Wraps a document's bytes with the values needed to upload them: a part number, a start offset, a
 * chunk size and an end offset, all given as strings.
 */
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json.Linq;
using System.Globalization;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class DocumentContentRequest
    {
        /// <summary>
        /// This is fixed at construction from the document's ID, in Guid's default string form.
        /// </summary>
        public string Id { get; private set; }
        public string SessionId { get; set; }
        /// <summary>
        /// The part number is always "1" and the start is always "0", so the content is described
        /// as one part beginning at byte zero.
        /// </summary>
        public static string PartNumber
        {
            get
            {
                return "1";
            }
        }

        public static string StartBytes
        {
            get
            {
                return "0";
            }
        }
        
        /// <summary>
        /// ChunkSize and EndBytes both equal Size, so a 2048-byte document reports "2048" for each.
        /// </summary>
        public string  ChunkSize
        {
            get
            {
                return this.Size.ToString(CultureInfo.CurrentCulture);
            }
        }
        public string EndBytes
        {
            get
            {
                return this.Size.ToString(CultureInfo.CurrentCulture);
            }
        }
        /// <summary>
        /// Size is 0 when Content is null, so the chunk size and end offset then read "0".
        /// </summary>
        public int Size
        {
            get
            {
                if (this.Content != null)
                {
                    return this.Content.Length;
                }
                return 0;
            }
        }

        public byte[] Content { get; set; }

        /// <summary>
        /// The content array is assigned by reference, so later changes to the document's array
        /// show through here. SessionId is left for the caller to set.
        /// </summary>
        public DocumentContentRequest(Document document)
        {
            this.Content = document.Content;
            this.Id = document.ID.ToString();
        }
    }
}
