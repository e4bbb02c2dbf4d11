// Stand-in for the app's web backend: the gateway's document routes (/documents), the files attached to
// professional-service tickets. An upload is registered first (its id, name, size, hash and the entity
// it belongs to, as multipart fields) and answered with a session id; its bytes follow in one or more
// parts under that session. Once all bytes are in and their hash is the registered one, they become
// the document's newest version and the document a child of its entity in the hierarchy. Documents are
// listed by id with their versions (the app's DocumentResponse), downloaded by version (HEAD answers
// the size alone) and deleted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.Web.Bases;
using VelvaVan.Standard.Models.Web.Responses.ProfessionalServices;

namespace Backend
{
    public class StoredDocument
    {
        public Guid Id { get; set; }

        /// <summary>
        /// The entity the document is attached to (a ticket).
        /// </summary>
        public Guid ParentId { get; set; }

        public string Name { get; set; }

        public string ContentType { get; set; }

        public string ApplicationId { get; set; }

        public Guid CreatedBy { get; set; }

        /// <summary>
        /// Who uploaded the newest version, as the app names them.
        /// </summary>
        public string ModifiedBy { get; set; }

        public DateTime LastModifiedOn { get; set; }

        /// <summary>
        /// Newest first.
        /// </summary>
        public List<StoredVersion> Versions { get; set; } = new List<StoredVersion>();
    }

    public class StoredVersion
    {
        public string VersionId { get; set; }

        public DateTime CreatedAt { get; set; }

        public string ModifiedBy { get; set; }

        public byte[] Content { get; set; }

        /// <summary>
        /// The SHA-256 of the bytes in hex and the number of parts they came in ("...-1").
        /// </summary>
        public string Md5Hash { get; set; }
    }

    public class Upload
    {
        public StoredDocument Document { get; set; }

        public int Size { get; set; }

        public string Md5Hash { get; set; }

        public string ModifiedBy { get; set; }

        public int Parts { get; set; }

        public MemoryStream Received { get; } = new MemoryStream();
    }

    public static class Documents
    {
        #region Constants

        public const string csEntityType = "document";

        #endregion

        #region Methods

        public static void Map(WebApplication app)
        {
            var documents = app.MapGroup(Users.csGateway + "/documents").AddEndpointFilter(Server.RequireToken);
            documents.MapPost("/", Register);
            documents.MapPost("/{id:guid}/content", Content);
            documents.MapGet("/", Query);
            documents.MapMethods("/{id:guid}", new[] { HttpMethods.Get, HttpMethods.Head }, Download);
            documents.MapDelete("/{id:guid}", Delete);
        }

        public static string Hash(byte[] content, int parts)
        {
            return Convert.ToHexString(SHA256.HashData(content)).ToLowerInvariant() + "-" + parts;
        }

        /// <summary>
        /// The form's fields by name (the app sends the names in quotes) and its file, if any.
        /// </summary>
        private static async Task<(Dictionary<string, string> fields, byte[] file)> ReadForm(HttpRequest request)
        {
            var form = await request.ReadFormAsync();
            var fields = form.ToDictionary(x => x.Key.Trim('"'), x => x.Value.ToString());
            var file = form.Files.FirstOrDefault(x => x.Name.Trim('"') == "file");
            if (file == null)
                return (fields, null);

            using (var content = new MemoryStream())
            {
                await file.CopyToAsync(content);
                return (fields, content.ToArray());
            }
        }

        /// <summary>
        /// A new id opens a document, a known one its next version; either way under an entity of
        /// the hierarchy.
        /// </summary>
        private static async Task<IResult> Register(HttpRequest request)
        {
            var (fields, _) = await ReadForm(request);
            fields.TryGetValue("name", out var name);
            fields.TryGetValue("size", out var size);
            fields.TryGetValue("md5Hash", out var md5Hash);

            if (!fields.TryGetValue("id", out var id) || !Guid.TryParse(id, out var documentId) ||
                !fields.TryGetValue("parentId", out var parent) || !Guid.TryParse(parent, out var parentId) ||
                string.IsNullOrWhiteSpace(name) || !int.TryParse(size, out var bytes) || bytes < 0)
                return Results.BadRequest("A document needs its id, parent, name and size.");

            if (Hierarchy.Find(parentId) == null)
                return Results.NotFound($"No entity {parentId} to attach the document to.");

            var document = Server.State.Documents.FirstOrDefault(x => x.Id == documentId);
            if (document != null && document.ParentId != parentId)
                return Results.Conflict($"Document {documentId} belongs to {document.ParentId}.");

            fields.TryGetValue("contentType", out var contentType);
            fields.TryGetValue("applicationId", out var applicationId);
            fields.TryGetValue("modifiedBy", out var modifiedBy);

            var session = State.NewSecret();
            Server.State.Uploads[session] = new Upload
            {
                Document = document ?? new StoredDocument
                {
                    Id = documentId,
                    ParentId = parentId,
                    Name = name,
                    ContentType = contentType,
                    ApplicationId = applicationId,
                    CreatedBy = Server.State.User.Id,
                },
                Size = bytes,
                Md5Hash = md5Hash,
                ModifiedBy = modifiedBy,
            };

            return Server.Json(session);
        }

        /// <summary>
        /// A part follows the bytes already in (startBytes) and ends at endBytes; the last one checks
        /// the whole against the registered hash and stores it.
        /// </summary>
        private static async Task<IResult> Content(Guid id, HttpRequest request)
        {
            var (fields, file) = await ReadForm(request);
            if (!fields.TryGetValue("sessionId", out var session) || !Server.State.Uploads.TryGetValue(session, out var upload) || upload.Document.Id != id)
                return Results.BadRequest($"No upload of document {id} under this session.");

            fields.TryGetValue("startBytes", out var startBytes);
            fields.TryGetValue("endBytes", out var endBytes);
            if (file == null || !long.TryParse(startBytes, out var start) || !long.TryParse(endBytes, out var end) ||
                start != upload.Received.Length || start + file.Length != end || end > upload.Size)
                return Results.BadRequest($"The part does not follow the {upload.Received.Length} of {upload.Size} bytes in.");

            upload.Received.Write(file);
            upload.Parts++;

            var document = upload.Document;
            if (upload.Received.Length == upload.Size)
            {
                Server.State.Uploads.Remove(session);
                var content = upload.Received.ToArray();
                var hash = Hash(content, upload.Parts);
                if (!string.IsNullOrEmpty(upload.Md5Hash) && upload.Md5Hash != hash)
                    return Results.BadRequest($"The bytes' hash is {hash}, not {upload.Md5Hash}.");

                document.Versions.Insert(0, new StoredVersion
                {
                    VersionId = Guid.NewGuid().ToString(),
                    CreatedAt = DateTime.UtcNow,
                    ModifiedBy = upload.ModifiedBy,
                    Content = content,
                    Md5Hash = hash,
                });
                document.ModifiedBy = upload.ModifiedBy;
                document.LastModifiedOn = DateTime.UtcNow;

                if (!Server.State.Documents.Contains(document))
                    Server.State.Documents.Add(document);
                Hierarchy.Place(document.Id, document.ParentId, csEntityType, document.Name);
            }

            return Server.Json(new JObject
            {
                ["ApplicationId"] = document.ApplicationId,
                ["Id"] = document.Id.ToString(),
                ["ContentType"] = document.ContentType,
                ["Name"] = document.Name,
                ["ModifiedBy"] = upload.ModifiedBy,
                ["Size"] = upload.Size,
                ["ParentId"] = document.ParentId.ToString(),
                ["Md5Hash"] = upload.Md5Hash,
            });
        }

        private static IResult Query(HttpRequest request)
        {
            var ids = ProfServices.Ids(request.Query);
            var documents = ProfServices.Sorted(Server.State.Documents.Where(x => ids.Contains(x.Id)), request.Query["sort"], x => x.LastModifiedOn).ToList();

            return Server.Json(new WebDataItems<DocumentResponse>
            {
                Pagination = new Pagination { Limit = documents.Count, Total = documents.Count },
                Data = documents.Select(x => new DocumentResponse
                {
                    Id = x.Id.ToString(),
                    ContentType = x.ContentType,
                    Name = x.Name,
                    Permissions = new Permissions { Reading = true, Editing = true, Deleting = true },
                    CreatedBy = x.CreatedBy.ToString(),
                    ModifiedBy = x.ModifiedBy,
                    Versions = x.Versions.Select(y => new DocumentVersion
                    {
                        VersionId = y.VersionId,
                        CreatedAt = y.CreatedAt.ToString("o"),
                        ModifiedAt = y.CreatedAt.ToString("o"),
                        ModifiedBy = y.ModifiedBy,
                        Size = y.Content.Length,
                        BytesLength = y.Content.Length,
                        Md5Hash = y.Md5Hash,
                    }).ToList(),
                }).ToList(),
            });
        }

        /// <summary>
        /// The bytes of the version asked for, or of the newest.
        /// </summary>
        private static IResult Download(Guid id, string type, string versionId, HttpContext context)
        {
            var document = Server.State.Documents.FirstOrDefault(x => x.Id == id);
            if (document == null)
                return Results.NotFound();

            if (type != "Content")
                return Results.BadRequest("Only the content (type=Content) is served.");

            var version = versionId == null ? document.Versions.FirstOrDefault() : document.Versions.FirstOrDefault(x => x.VersionId == versionId);
            if (version == null)
                return Results.NotFound();

            if (HttpMethods.IsHead(context.Request.Method))
            {
                context.Response.ContentLength = version.Content.Length;
                context.Response.ContentType = document.ContentType ?? "application/octet-stream";
                return Results.Empty;
            }

            return Results.File(version.Content, document.ContentType ?? "application/octet-stream", document.Name);
        }

        private static IResult Delete(Guid id)
        {
            var document = Server.State.Documents.FirstOrDefault(x => x.Id == id);
            if (document == null)
                return Results.NotFound();

            Server.State.Documents.Remove(document);
            Hierarchy.Remove(id);
            return Server.Json(new JObject());
        }

        #endregion
    }
}
