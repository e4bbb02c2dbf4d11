/*
 * Stores a file attached to a professional service as its name and raw bytes, plus values derived
 * from them for the JSON sent to clients. Setting Content recomputes the hash and Size reads the
 * byte length. ContentType and DocumentType are worked out from Name on each read. NotMapped and
 * JsonIgnore make the stored shape and the serialized shape differ.
 */
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using System.ComponentModel.DataAnnotations.Schema;
using VelvaVan.Core.Constants;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Pelvilix.Enums;

namespace VelvaVan.Standard.Models.App.Entities.ProfessionalServices
{
    [Table("ProfessionalServiceDocuments")]
    public class Document : BaseUserEntity
    {
        [JsonIgnore]
        public Guid ProfessionalServiceId { get; set; }

        [JsonIgnore]
        [ForeignKey(nameof(ProfessionalServiceId))]
        public ProfessionalServiceInfo ProfessionalServiceInfo { get; set; }

        [JsonProperty("id")]
        [NotMapped]
        public string IdJson => ID.ToString();

        /// <summary>
        /// Resolved anew on each read from the IFileSystemService held by DependencyService, using
        /// Name as the path; nothing is cached.
        /// </summary>
        [JsonProperty("contentType")]
        public string ContentType => DependencyService.Instance.Get<IFileSystemService>().GetFileContentTypeByPath(Name);

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("modifiedBy")]
        public string UserEmailModifiedBy { get; set; }

        [NotMapped]
        [JsonIgnore]
        public IList<DocumentVersion> Versions { get; set; }

        [JsonProperty("size")]
        public string SizeString => this.Size.ToString(CultureInfo.CurrentCulture);

        /// <summary>
        /// Stored with the row but never serialized.
        /// </summary>
        [JsonIgnore]
        public string FilePath { get; set; }

        [JsonIgnore]
        [NotMapped]
        public int Size
        {
            get
            {
                // Zero when no bytes are set; a 2048-byte Content gives Size 2048 and SizeString
                // "2048".
                return Content != null ? Content.Length : 0;
            }
        }

        private byte[] _content;

        [NotMapped]
        [JsonIgnore]
        public byte[] Content
        {
            get
            {
                return _content;
            }
            set
            {
                // The digest is SHA-256. BitConverter gives dash-separated hex pairs, the dashes
                // are dropped, the letters are lowered and "-1" is appended, so the result is 64
                // hex characters followed by "-1".
                _content = value;
                using (SHA256 sha256 = SHA256.Create())
                {
                    Md5Hash = BitConverter.ToString(sha256.ComputeHash(_content)).Replace("-", "").ToLowerInvariant() + "-1";
                }
            }
        }

        [JsonProperty("md5Hash")]
        [NotMapped]
        public string Md5Hash
        {
            get;
            // Written only by the Content setter and not stored, so it is null until Content is
            // set.
            private set;
        }

        /// <summary>
        /// Fixed value, serialized with every document and never settable.
        /// </summary>
        [JsonProperty("applicationId")]
        public string ApplicationId { get; } = "carina";

        // for Name extension
        [NotMapped]
        [JsonIgnore]
        public enDocumentType DocumentType => GetDocumentTypeByExtension(Path.GetExtension(Name).Replace(".", string.Empty));

        /// <summary>
        /// Returns the first DocTypes key, in enumeration order, whose collection contains ext, and
        /// Other when none does. For example, Name "plan.pdf" passes "pdf".
        /// </summary>
        public static enDocumentType GetDocumentTypeByExtension(string ext)
        {
            foreach (var dtype in CommonConstants.DocTypes.Keys)
            {
                if (CommonConstants.DocTypes[dtype].Contains(ext))
                {
                    return dtype;
                }
            }
            return enDocumentType.Other;
        }
    }
}
