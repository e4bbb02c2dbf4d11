/*
 * Contract for professional services: posting, updating, submitting initial forms, revising and
 * resending, loading a project's services from a list of IDs, refreshing one by ID, and posting,
 * deleting, listing and downloading their documents. The generic methods accept any
 * ProfessionalServiceBase subtype. Results come as a bool, a tuple or a Response wrapper depending
 * on the call.
 */
using VelvaVan.Standard.Models.Web.Responses;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService;
using Pelvilix.Data.Models;
using Document = VelvaVan.Standard.Models.App.Entities.ProfessionalServices.Document;

namespace VelvaVan.Services.Contracts
{
    public interface IProfessionalService
    {
        Task<bool> PostProfService<T>(T profService, ProfessionalServiceInfo duplicateProfService = null) where T : ProfessionalServiceBase;

        Task<Tuple<bool, ProfesionalServiceGetResponse>> PutProfService<T>(T profService) where T : ProfessionalServiceBase;

        Task<Response<SubmitPSFormResponse>> PostInitialFormProfService<T>(T profService) where T : ProfessionalServiceBase;

        /// <summary>
        /// Takes the project, the IDs of the services to load and an offset that defaults to 0.
        /// </summary>
        Task<Response<IList<ProfessionalServiceBase>>> GetAndSaveProfessionalServicesByProjectID(Project project, IEnumerable<Guid> professionalServicesIDs, int offset = 0);

        Task<bool> PostDocument(Document document);

        Task<Response<DeleteDocumentRequest>> DeleteDocument(Guid ID);

        Task<Response<IEnumerable<Document>>> GetDocuments(Guid ID);

        Task<bool> DownloadDocument(Document document);

        Task<bool> RefreshProfessionalServiceByID(Guid ID);
        
        /// <summary>
        /// Takes the service type, application type, service, its info and the selected project in
        /// one call.
        /// </summary>
        Task<bool> SaveProfessionalService(enProfessionalServicesType psType, enApplicationType applicationType, ProfessionalServiceBase profService, ProfessionalServiceInfo profServiceInfo, Project selectedProject);

        Task<Response<ProfesionalServiceGetResponse>> ReviseProfService(string profServiceId);

        Task<Response<ProfesionalServiceGetResponse>> ResendProfService(string profServiceId);
        Task<ProfesionalServiceGetResponse> GetProfessionalServiceExternalIdByID(Guid Id);

        /// <summary>
        /// Synchronous lookup from a service type to an icon name; the public modifier is allowed
        /// on interface members and matches their default.
        /// </summary>
        public string GetIconNameByProfessionalServiceType(enProfessionalServicesType professionalServiceType);
    }
}
