using VelvaVan.Core;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Web.Bases;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using VelvaVan.Standard.Models.Web.Responses.ProfessionalServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using Result = System.Tuple<bool, VelvaVan.Standard.Models.Web.Responses.ProfesionalServiceGetResponse>;

using VelvaVan.Standard.Models.Web.Responses;
using static VelvaVan.Core.Constants.Icons;

namespace VelvaVan.Services.Implementations
{
    public class ProfessionalService : BaseService<enCustomCommand>, IProfessionalService
    {
        /// <summary>
        /// Supplies the current user and whether that user is internal; both change what submission
        /// and loading do.
        /// </summary>
        private readonly IUserService _userService;
        /// <summary>
        /// Used only by DownloadDocument to fetch and open a file.
        /// </summary>
        private readonly IDocumentService _documentService;
        /// <summary>
        /// Used to find the cached project, with its service list, that a request belongs to.
        /// </summary>
        private readonly IProjectService _projectService;
        
        #region PostProfServiceActions

        /// <summary>
        /// Only read after construction and looked up by typeof(T), so the seven registered
        /// concrete types are the only ones that can be created or submitted.
        /// </summary>
        private readonly Dictionary<Type, List<Func<ProfessionalServiceBase, Task<Response<SubmitPSFormResponse>>>>> _profServisePostActions;

        #endregion

        /// <summary>
        /// Takes the three services not provided by the base class and builds the step map once per
        /// instance.
        /// </summary>
        public ProfessionalService(IUserService userService, IDocumentService documentService, IProjectService projectService)
        {
            _userService = userService;
            _documentService = documentService;
            _projectService = projectService;
            
            #region PostProfServiceActions

            // Maps each concrete request type to its four posting steps, and the index order is
            // fixed: 0 form, 1 review, 2 draft, 3 back. PutProfService and
            // PostInitialFormProfService call them by index, so reordering any list changes which
            // request is sent.
            _profServisePostActions = new Dictionary<Type, List<Func<ProfessionalServiceBase, Task<Response<SubmitPSFormResponse>>>>>()
            {
                [typeof(CurtainWallEJ)] = new List<Func<ProfessionalServiceBase, Task<Response<SubmitPSFormResponse>>>>()
                {
                    (x) => this.PostFormProfService(new CurtainWallFormRequest(x as CurtainWallEJ)),
                    (x) => this.PostFormProfService(new CurtainWallReviewRequest(x as CurtainWallEJ)),
                    (x) => this.PostFormProfService(new CurtainWallDraftRequest(x as CurtainWallEJ)),
                    (x) => this.PostFormProfService(new CurtainWallBackRequest(x as CurtainWallEJ))
                },
                [typeof(JointEJ)] = new List<Func<ProfessionalServiceBase, Task<Response<SubmitPSFormResponse>>>>()
                {
                    (x) => this.PostFormProfService(new JointFormRequest(x as JointEJ)),
                    (x) => this.PostFormProfService(new JointReviewRequest(x as JointEJ)),
                    (x) => this.PostFormProfService(new JointDraftRequest(x as JointEJ)),
                    (x) => this.PostFormProfService(new JointBackRequest(x as JointEJ))
                },
                [typeof(PenetrationEJ)] = new List<Func<ProfessionalServiceBase, Task<Response<SubmitPSFormResponse>>>>()
                {
                    (x) => this.PostFormProfService(new PenetrationFormRequest(x as PenetrationEJ)),
                    (x) => this.PostFormProfService(new PenetrationReviewRequest(x as PenetrationEJ)),
                    (x) => this.PostFormProfService(new PenetrationDraftRequest(x as PenetrationEJ)),
                    (x) => this.PostFormProfService(new PenetrationBackRequest(x as PenetrationEJ))
                },
                [typeof(Question)] = new List<Func<ProfessionalServiceBase, Task<Response<SubmitPSFormResponse>>>>()
                {
                    (x) => this.PostFormProfService(new QuestionFormRequest((x as Question).ProfessionalServiceInfo)),
                    (x) => this.PostFormProfService(new QuestionReviewRequest((x as Question).ProfessionalServiceInfo)),
                    (x) => this.PostFormProfService(new QuestionDraftRequest((x as Question).ProfessionalServiceInfo)),
                    (x) => this.PostFormProfService(new QuestionBackRequest((x as Question).ProfessionalServiceInfo))
                },
                [typeof(RevisionEJ)] = new List<Func<ProfessionalServiceBase, Task<Response<SubmitPSFormResponse>>>>()
                {
                    (x) => this.PostFormProfService(new RevisionFormRequest(x as RevisionEJ)),
                    (x) => this.PostFormProfService(new RevisionReviewRequest(x as RevisionEJ)),
                    (x) => this.PostFormProfService(new RevisionDraftRequest(x as RevisionEJ)),
                    (x) => this.PostFormProfService(new RevisionBackRequest(x as RevisionEJ))
                },
                [typeof(EndoShieldEJ)] = new List<Func<ProfessionalServiceBase, Task<Response<SubmitPSFormResponse>>>>()
                {
                    (x) => this.PostFormProfService(new EndoShieldFormRequest(x as EndoShieldEJ)),
                    (x) => this.PostFormProfService(new EndoShieldReviewRequest(x as EndoShieldEJ)),
                    (x) => this.PostFormProfService(new EndoShieldDraftRequest(x as EndoShieldEJ)),
                    (x) => this.PostFormProfService(new EndoShieldBackRequest(x as EndoShieldEJ))
                },
                [typeof(SteelProtectionEJ)] = new List<Func<ProfessionalServiceBase, Task<Response<SubmitPSFormResponse>>>>()
                {
                    (x) => this.PostFormProfService(new SteelProtectionFormRequest(x as SteelProtectionEJ)),
                    (x) => this.PostFormProfService(new SteelProtectionReviewRequest(x as SteelProtectionEJ)),
                    (x) => this.PostFormProfService(new SteelProtectionDraftRequest(x as SteelProtectionEJ)),
                    (x) => this.PostFormProfService(new SteelProtectionBackRequest(x as SteelProtectionEJ))
                }
            };

            #endregion
        }

        /// <summary>
        /// Creates the request on the server and returns only whether the create POST succeeded;
        /// the string in the response is dropped and nothing is stored locally.
        /// </summary>
        public Task<bool> PostProfService<T>(T profService, ProfessionalServiceInfo duplicateProfService = null) where T : ProfessionalServiceBase
        {
            // Only the types registered in the action map are accepted; the lookup uses the static
            // type T, so a derived object passed as its base type is refused.
            if (!_profServisePostActions.ContainsKey(typeof(T)))
                return Task.FromResult(false);

            // A null duplicate source means a plain create from the info; otherwise a
            // duplicate-create request is built from both the object and the source info.
            if (duplicateProfService == null)
                return PostNewProfService(profService.ProfessionalServiceInfo);

            return PostNewDuplicateProfService(profService, duplicateProfService);
        }

        /// <summary>
        /// Submits a request in a fixed order: upload documents, read UI commands and the server
        /// copy, optionally step back, post form steps until no "SubmitForm" is left, post review,
        /// PUT the header, post draft, then read the server copy again. Returns (success, server
        /// model); before the first successful GET the model is null.
        /// </summary>
        public async Task<Result> PutProfService<T>(T profService) where T : ProfessionalServiceBase
        {
            // Starts as (false, null) so that every early exit before the first server read
            // reports failure with no model.
            var result = new Result(false, null);

            if (!_profServisePostActions.ContainsKey(typeof(T)))
                return result;

            // Documents go up before any step, and one failed upload ends the call; files uploaded
            // before it are not removed here.
            if (!await PostDocuments(profService.ProfessionalServiceInfo))
                return result;

            // Commands are read before the server copy, and a failure here also returns (false,
            // null).
            var uiResp = await GetUIProfService(profService.RequestId.ToString());
            if (!uiResp.IsSuccess)
                return result;

            var responseGetProfServiceInfo = await GetProfService(profService.ProfessionalServiceInfo.RequestId.ToString());

            // From here on the result carries the first server copy, so the failure paths below
            // return that earlier model rather than a refreshed one.
            result = new Result(responseGetProfServiceInfo.IsSuccess, responseGetProfServiceInfo.Model);

            if (!responseGetProfServiceInfo.IsSuccess)
                return result;

            // The readable ticket id and, for non-internal users, the email are set on the object
            // before the form requests are built from it, so those requests carry them.
            profService.ProfessionalServiceInfo.ReadableTicketId = responseGetProfServiceInfo.Model.SerialId;

            // Internal users keep whatever Email the info already holds.
            if (!_userService.IsCurrentUserInternal)
            {
                profService.ProfessionalServiceInfo.Email = profService.ProfessionalServiceInfo.RequesterEmail;
            }

            var commands = uiResp.Model;

            // Only the presence of these command names is checked; no other field of a command is
            // read.
            if (commands.Commands.Any(x => x.Name == "Back") == true)
            {
                // Index 3 of each action list is the "Back" request; it runs only when the server
                // offers "Back", and the UI commands are fetched again because the step changes
                // which commands follow.
                await _profServisePostActions[typeof(T)][3]?.Invoke(profService);
                uiResp = await GetUIProfService(profService.RequestId.ToString());
                // A failed refetch after Back returns false with the first server copy; the Back
                // response itself is not inspected.
                if (!uiResp.IsSuccess)
                    return new Result(uiResp.IsSuccess, responseGetProfServiceInfo.Model);

                commands = uiResp.Model;
            }

            // Worked case: the first commands are Back and SubmitForm, and the server offers
            // SubmitForm twice. The sequence is Back, refetch, form, refetch (SubmitForm), form,
            // refetch (none), then review, header PUT, draft and the final GET.
            var submitCommandExists = commands.Commands.Any(x => x.Name == "SubmitForm") == true;

            while (submitCommandExists)
            {
                // Keeps posting the form step while the server still offers "SubmitForm"; each
                // step advances the request, so the loop ends only when that command disappears or
                // a call fails.
                Response<SubmitPSFormResponse> response = await _profServisePostActions[typeof(T)][0]?.Invoke(profService);
                // A failed form post stops the loop at once, returning false with the first server
                // copy.
                if (!response.IsSuccess)
                {
                    result = new Result(response.IsSuccess, responseGetProfServiceInfo.Model);
                    return result;
                }

                uiResp = await GetUIProfService(profService.RequestId.ToString());
                if (!uiResp.IsSuccess)
                {
                    result = new Result(uiResp.IsSuccess, responseGetProfServiceInfo.Model);
                    return result;
                }

                commands = uiResp.Model;
                 
                submitCommandExists = commands.Commands.Any(x => x.Name == "SubmitForm")== true;
            }

            // Review (index 1) is posted once, after all form steps are through.
            var submitReviewResponse = await _profServisePostActions[typeof(T)][1]?.Invoke(profService);

            // A failed review stops before the header step, so name, requester and type are not
            // sent.
            if (!submitReviewResponse.IsSuccess)
            {
                result = new Result(submitReviewResponse.IsSuccess, responseGetProfServiceInfo.Model);
                return result;
            }

            // This calls the private overload taking ProfessionalServiceInfo, which reads the
            // server copy again to take its SerialId and PUTs name, requester and type.
            var profServiceRequest = await PutProfService(profService.ProfessionalServiceInfo);

            // A failure in the header step, in either its GET or its PUT, returns false before the
            // draft is posted.
            if (!profServiceRequest)
            {
                result = new Result(profServiceRequest, responseGetProfServiceInfo.Model);
                return result;
            }

            // Draft (index 2) is the last step; the final GET below returns the state after all
            // steps.
            Response<SubmitPSFormResponse> submitDraftResponse = await _profServisePostActions[typeof(T)][2]?.Invoke(profService);

            if (!submitDraftResponse.IsSuccess)
            {
                result = new Result(submitDraftResponse.IsSuccess, responseGetProfServiceInfo.Model);
                return result;
            }

                
            responseGetProfServiceInfo = await GetProfService(profService.ProfessionalServiceInfo.RequestId.ToString());
            // Success now depends only on the last GET, and Item2 is the refreshed model from
            // which SaveProfessionalService copies status.
            result = new Result(responseGetProfServiceInfo.IsSuccess, responseGetProfServiceInfo.Model);
            return result;
        }

        /// <summary>
        /// Runs only the first part of PutProfService: an optional "Back" step and one form post.
        /// It does not loop, upload documents or post review and draft; an empty response is
        /// returned when a fetch fails or no "SubmitForm" is offered.
        /// </summary>
        public async Task<Response<SubmitPSFormResponse>> PostInitialFormProfService<T>(T profService) where T : ProfessionalServiceBase
        {
            // Returned unchanged when the commands or the server copy cannot be read.
            var result = new Response<SubmitPSFormResponse>();

            var uiResp = await GetUIProfService(profService.RequestId.ToString());
            if (!uiResp.IsSuccess)
                return result;

            var responseGetProf = await GetProfService(profService.ProfessionalServiceInfo.RequestId.ToString());
            if (!responseGetProf.IsSuccess)
                return result;

            // As in PutProfService, the ticket id and email are set before a step request is
            // built, because the requests are made from this object.
            profService.ProfessionalServiceInfo.ReadableTicketId = responseGetProf.Model.SerialId;

            if (!_userService.IsCurrentUserInternal)
            {
                profService.ProfessionalServiceInfo.Email = profService.ProfessionalServiceInfo.RequesterEmail;
            }

            var commands = uiResp.Model;

            if (commands.Commands.Any(x => x.Name == "Back") == true)
            {
                // The result of "Back" is kept, so when no "SubmitForm" follows, the caller gets
                // the back response.
                result = await _profServisePostActions[typeof(T)][3]?.Invoke(profService);
                uiResp = await GetUIProfService(profService.RequestId.ToString());
                if (!uiResp.IsSuccess)
                    return result;

                commands = uiResp.Model;
            }

            if (commands.Commands.Any(x => x.Name == "SubmitForm") == true)
            {
                // A single form post; its response replaces the Back response, whether it
                // succeeded or not.
                result = await _profServisePostActions[typeof(T)][0]?.Invoke(profService);
            }

            return result;
        }

        /// <summary>
        /// Fetches the given ids from the server, stores them in the local store and attaches their
        /// infos to the project, replacing entries with the same ID. A null or empty id list
        /// succeeds with an empty list and makes no call.
        /// </summary>
        public async Task<Response<IList<ProfessionalServiceBase>>> GetAndSaveProfessionalServicesByProjectID(Project project, IEnumerable<Guid> professionalServicesIDs, int offset = 0)
        {
            // Model stays null unless the server call succeeds with a body; any exception is
            // logged and this partly filled result is returned.
            var result = new Response<IList<ProfessionalServiceBase>>();
            try
            {
                if (professionalServicesIDs == null || !professionalServicesIDs.Any())
                {
                    result.IsSuccess = true;
                    result.Model = new List<ProfessionalServiceBase>();
                    return result;
                }

                // All ids go in one POST, and the id count and the caller's offset are passed with
                // it.
                var request = new PostAllProfessionalServicesIds(professionalServicesIDs);
                if (request.Ids.Any())
                {
                    var profServices = await _webService.SendPostRequest<PostAllProfessionalServicesIds, WebDataItems<ProfesionalServiceGetResponseFromIDs>>(request, request.Ids.Count(), offset);
                    // Success and exception come from the web call even when the body is empty, so
                    // a successful result with a null Model is possible.
                    result.IsSuccess = profServices.IsSuccess;
                    result.Exception = profServices.Exception;
                    if (profServices.IsSuccess && profServices.Model != null)
                    {
                        // Entries without an object or with an empty RequestId are dropped.
                        result.Model = profServices.Model.Data.Where(x => x.ProfessionalServiceBaseObject != null && x.ProfessionalServiceBaseObject.RequestId != Guid.Empty)
                            .Select(x => x.ProfessionalServiceBaseObject).ToList();

                        // Example: ids A, B and C are requested, and the server returns A and C,
                        // with C's RequestId empty. Model is [A], the project list gains A, and A,
                        // B and C are each marked loaded unless already present.
                        if (project.ProfessionalServices == null)
                        {
                            project.ProfessionalServices = new List<ProfessionalServiceInfo>();
                        }
                        // Records the requested ids as loaded even when the server did not return
                        // some of them.
                        project.LoadedProfessionalServicesIDs.AddRange(professionalServicesIDs.Except(project.LoadedProfessionalServicesIDs));
                        // Walks the list in reverse, so the last server item is added to the
                        // project first.
                        foreach (var professionalService in result.Model.Reverse())
                        {
                            try
                            {
                                // Without a current user the method returns before anything is
                                // saved; the ids above are still marked loaded on the project.
                                if (_userService.CurrentUser == null)
                                {
                                    return result;
                                }
                                // Ties the info to this project before it is compared and stored.
                                professionalService.ProfessionalServiceInfo.ProjectIdColumn = project.ID;
                                // Matching is by ID, so a fresh copy replaces the project's
                                // earlier one instead of being listed twice.
                                var existingService = project.ProfessionalServices.FirstOrDefault(x => x.ID == professionalService.ProfessionalServiceInfo.ID);
                                if (existingService != null)
                                {
                                    project.ProfessionalServices.Remove(existingService);
                                }
                                project.ProfessionalServices.Add(professionalService.ProfessionalServiceInfo);
                            }
                            catch (Exception ex)
                            {
                                // A failure on one item is logged and the loop moves on to the
                                // next.
                                LogService.Log(ex, "", "GetAndSaveProfessionalServicesByProjectID");
                            }
                        }

                        // The project is written only when its unread flag changed; the services
                        // are always written.
                        if (project.UpdateHasUnread())
                        {
                            // Both writes run at once and the method waits for both; the services
                            // are written in reversed order here too.
                            await Task.WhenAll(_domainEntitiesService.AddOrUpdateItems(result.Model.Reverse()),
                                _domainEntitiesService.AddOrUpdateItem(project));
                        }
                        else
                        {
                            await _domainEntitiesService.AddOrUpdateItems(result.Model.Reverse());
                        }
                        // The cache gets the project after the store writes finish, whether or not
                        // its unread flag changed.
                        _cacheService.AddOrUpdate(project);
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", "GetAndSaveProfessionalServicesByProjectID");
            }
            return result;
        }

        /// <summary>
        /// Returns the whole fetched model, or null when the GET fails or has no body.
        /// </summary>
        public async Task<ProfesionalServiceGetResponse> GetProfessionalServiceExternalIdByID(Guid Id)
        {
            var requestUI = await _webService.SendGetRequest<GetProfesionalServiceByID>(Id);

            if (!requestUI.IsSuccess || requestUI.Model == null)
            {
                return null;
            }
            else
            {
                return requestUI.Model;
            }
        }

        /// <summary>
        /// Removes the cached copy, reloads the request from the server, stores it by its concrete
        /// type and puts its info into the owning cached project. Returns false on a failed fetch;
        /// an empty ID throws.
        /// </summary>
        public async Task<bool> RefreshProfessionalServiceByID(Guid ID)
        {
            // An empty ID is refused before any cache or network work.
            if (ID == Guid.Empty)
            { 
                throw new ArgumentException("Project ID can not be Empty");
            }
            
            // The local copy is read only to evict its cached entry; it is not compared with the
            // server copy.
            var localObject = await _domainEntitiesService.GetItemAsync<ProfessionalServiceInfo>(ID);
            if (localObject != null)
            {
                _cacheService.Remove(localObject);
            }
            var getResponse = await _webService.SendGetRequest<GetProfesionalServiceByID>(ID);
            // A failed fetch returns false after the cached copy was already removed, so the cache
            // then lacks this request.
            if (!getResponse.IsSuccess || getResponse.Model == null || getResponse.Model.ProfessionalServiceBaseObject == null)
                return false;

            var baseObject = getResponse.Model.ProfessionalServiceBaseObject;

            bool isOk = false;

            // Any other type stores nothing, so isOk stays false and the project is left alone.
            switch (baseObject.ProfessionalServiceInfo.ProfessionalServiceType)
            {
                case enProfessionalServicesType.Question:
                    // Stored by its concrete type through the generic AddOrUpdateItem, not as the
                    // base type.
                    isOk = await _domainEntitiesService.AddOrUpdateItem(baseObject as Question);
                    break;
                case enProfessionalServicesType.RevisionEJ:
                    isOk = await _domainEntitiesService.AddOrUpdateItem(baseObject as RevisionEJ);
                    break;
                // An EJ can be any of the five concrete types, so it is matched by runtime type;
                // at most one branch applies.
                case enProfessionalServicesType.EJ:
                    if (baseObject is JointEJ jointEj)
                    {
                        isOk = await _domainEntitiesService.AddOrUpdateItem(jointEj);
                    }
                    if (baseObject is PenetrationEJ penetrationEj)
                    {
                        isOk = await _domainEntitiesService.AddOrUpdateItem(penetrationEj);
                    }
                    if (baseObject is CurtainWallEJ curtainWallEj)
                    {
                        isOk = await _domainEntitiesService.AddOrUpdateItem(curtainWallEj);
                    }
                    if (baseObject is EndoShieldEJ endoShieldEj)
                    {
                        isOk = await _domainEntitiesService.AddOrUpdateItem(endoShieldEj);
                    }
                    if (baseObject is SteelProtectionEJ steelProtectionEj)
                    {
                        isOk = await _domainEntitiesService.AddOrUpdateItem(steelProtectionEj);
                    }
                    break;
            }

            if (isOk)
            {
                // Without a project id, or when that project is not cached, only the store write
                // decides the result.
                if (baseObject.ProfessionalServiceInfo.ProjectId.HasValue)
                {
                    var projectFrom = await _projectService.GetProjectWithProfessionalServicesByIDFromCache(baseObject.ProfessionalServiceInfo.ProjectId.Value);
                    if (projectFrom != null)
                    {
                        if (projectFrom.ProfessionalServices == null)
                        {
                            projectFrom.ProfessionalServices = new List<ProfessionalServiceInfo>();
                        }
                        // Only when the project lacks this exact instance is an entry with the
                        // same ID swapped for it and the project saved; then isOk becomes the
                        // project save result.
                        if (!projectFrom.ProfessionalServices.Contains(baseObject.ProfessionalServiceInfo))
                        {
                            var itemToRemove = projectFrom.ProfessionalServices.FirstOrDefault(x => x.ID == baseObject.ProfessionalServiceInfo.ID);
                            if (itemToRemove != null)
                            {
                                projectFrom.ProfessionalServices.Remove(itemToRemove);
                            }
                            projectFrom.ProfessionalServices.Add(baseObject.ProfessionalServiceInfo);
                            isOk = await _domainEntitiesService.AddOrUpdateItem(projectFrom);
                            _cacheService.AddOrUpdate(projectFrom);
                        }
                    }
                }
            }

            // The info is cached even when storing failed.
            _cacheService.AddOrUpdate(baseObject.ProfessionalServiceInfo);

            return isOk;
        }

        /// <summary>
        /// Uploads in two calls: the metadata post returns a session id, and the content post must
        /// carry that id, so the order cannot change.
        /// </summary>
        public async Task<bool> PostDocument(Standard.Models.App.Entities.ProfessionalServices.Document document)
        {
            // Returns false at once when the metadata post fails, so no content is sent.
            var postDocumentResponse = await PostDocumentInfo(new DocumentInfoRequest(document));
            if (!postDocumentResponse.IsSuccess)
                return false;

            // The model returned by the metadata post becomes the SessionId of the content
            // request.
            if (!(await PostDocumentContent(new DocumentContentRequest(document) { SessionId = postDocumentResponse.Model })).IsSuccess)
                return false;

            return true;
        }

        /// <summary>
        /// Deletes a document by ID and passes the web response straight back.
        /// </summary>
        public Task<Response<DeleteDocumentRequest>> DeleteDocument(Guid ID)
        {
            return _webService.SendDeleteRequest<DeleteDocumentRequest>(ID);
        }

        /// <summary>
        /// Reads the document hierarchy for a request, then fetches those documents by id and maps
        /// them to app documents tied to that request.
        /// </summary>
        public async Task<Response<IEnumerable<Standard.Models.App.Entities.ProfessionalServices.Document>>> GetDocuments(Guid ID)
        {
            var result = new Response<IEnumerable<Standard.Models.App.Entities.ProfessionalServices.Document>>();
            // A failed hierarchy read returns IsSuccess false and a null Model.
            var response = await _webService.SendGetRequest<IList<DocumentsByProfServiceHierarchy>>(ID);
            result.IsSuccess = response.IsSuccess;
            if (response.IsSuccess)
            {
                List<Guid> ids = new List<Guid>();
                if (response.Model != null)
                {
                    // Only the Id of each hierarchy entry is used.
                    ids = response.Model.Select(x => x.Id).ToList();
                }
                // A second request is made only when the hierarchy lists ids; with none the result
                // succeeds with a null Model.
                if (ids.Count > 0)
                {
                    // All ids go in one GET as a list with the "&ids=" argument, and its success
                    // replaces that of the hierarchy call.
                    var documentProfServiceMapResponse = await _webService.SendGetRequest<WebDataItems<DocumentResponse>, Guid>(ids, "&ids=");
                    result.IsSuccess = documentProfServiceMapResponse.IsSuccess;
                    if (documentProfServiceMapResponse.IsSuccess && documentProfServiceMapResponse.Model != null)
                    {
                        // The projection is lazy, so Guid parsing of x.Id runs when the caller
                        // enumerates the documents.
                        result.Model = documentProfServiceMapResponse.Model.Data.Select(x => new Standard.Models.App.Entities.ProfessionalServices.Document
                        {
                            ID = new Guid(x.Id),
                            Name = x.Name,
                            UserEmailModifiedBy = x.ModifiedBy,
                            ProfessionalServiceId = ID,
                            Versions = x.Versions
                        });
                    }
                }
                return result;
            }
            return result;
        }

        public Task<bool> DownloadDocument(Standard.Models.App.Entities.ProfessionalServices.Document document)
        {
            // Always opens the first entry of Versions, which must hold at least one version.
            return _documentService.DownloadAndOpenDocument(
                string.Format(CultureInfo.InvariantCulture, Core.Settings.GlobalSettings.GetDocument, document.IdJson, document.Versions[0].VersionId),
                document.Name, false, false);
        }

        /// <summary>
        /// Saves locally first, so the request is kept when offline or when submitting fails;
        /// offline returns false after telling the user it was saved locally.
        /// </summary>
        public async Task<bool> SaveProfessionalService(enProfessionalServicesType psType, enApplicationType applicationType, ProfessionalServiceBase profService, ProfessionalServiceInfo profServiceInfo, Project selectedProject)
        {
            try
            {
                // Stores the object and its info and updates the cached project before any network
                // step.
                await SaveProfessionalServiceInLocalStorage(psType, applicationType, profService, profServiceInfo);

                // Raised before the online check, so the finish-busy command goes out on both the
                // offline and the online path.
                _commandsBusService.RaiseCommand(enCommand.CreateEJFormFinishBusy, null);

                bool isOK = false;

                if (!_connectivityService.IsConnected)
                {
                    _commandsBusService.RaiseCommand(enCommand.CreateEJFormMessage, "EJ saved locally");
                    return false;
                }

                // Stays (false, null) when the service type or application type has no case, so
                // such input ends as not submitted.
                Result submitResult = new Result(false, null);
                string message = string.Empty;

                // Example: EJ with Joint calls PutProfService for JointEJ, and the message is the
                // submitted or not-submitted text for that kind. An EJ with an unmatched
                // application type gets the EJ failure text; an unmatched service type leaves the
                // message empty.
                switch (psType)
                {
                    case enProfessionalServicesType.EJ:
                        switch (applicationType)
                        {
                            case enApplicationType.Penetration:
                                submitResult = await PutProfService(profService as PenetrationEJ);
                                break;
                            case enApplicationType.Joint:
                                submitResult = await PutProfService(profService as JointEJ);
                                break;
                            case enApplicationType.CurtainWall:
                                submitResult = await PutProfService(profService as CurtainWallEJ);
                                break;
                            case enApplicationType.EndoShield:
                                submitResult = await PutProfService(profService as EndoShieldEJ);
                                break;
                            case enApplicationType.SteelProtection:
                                submitResult = await PutProfService(profService as SteelProtectionEJ);
                                break;
                        }
                        message = submitResult.Item1 ? _translateExtensionService.Translate("ej.create.mob_ej_submitted") : _translateExtensionService.Translate("csEJNotSubmitted");
                        break;
                    case enProfessionalServicesType.Question:
                        submitResult = await PutProfService(profService as Question);
                        message = submitResult.Item1 ? _translateExtensionService.Translate("csQuestionSubmitted") : _translateExtensionService.Translate("csQuestionNotSubmitted");
                        break;
                    case enProfessionalServicesType.RevisionEJ:
                        submitResult = await PutProfService(profService as RevisionEJ);
                        message = submitResult.Item1 ? _translateExtensionService.Translate("csEjRevisionSubmitted") : _translateExtensionService.Translate("csEjRevisionNotSubmitted");
                        break;
                }

                isOK = submitResult.Item1;

                // Server state is copied only after a successful submit of a non-null object.
                if (isOK && profService != null)
                {
                    var profServiceResult = profService;
                    // Status and colour come from the last server copy read by PutProfService.
                    profServiceResult.ProfessionalServiceInfo.Status = submitResult.Item2.Status;
                    profServiceResult.ProfessionalServiceInfo.StatusColor = submitResult.Item2.StatusColor;
                    // Union keeps the id list free of duplicates; LoadedProfessionalServicesIDs is
                    // appended without that check.
                    selectedProject.ProfessionalServicesIds = selectedProject.ProfessionalServicesIds.Union(new[] { profServiceResult.ProfessionalServiceInfo.ID }).ToList();
                    selectedProject.LoadedProfessionalServicesIDs.Add(profServiceResult.ProfessionalServiceInfo.ID);

                    // A failed local update turns the result into a failure with the internal
                    // database error text, even though the server accepted the request.
                    if (!await _domainEntitiesService.UpdateItemAsync(profServiceResult.ProfessionalServiceInfo))
                    {
                        message = ((ITranslationProvider)_translationsService).Translate("csInternalDBError", false);
                        isOK = false;
                    }
                }

                // On failure the user gets both the generic error popup and the specific message.
                if (!isOK)
                {
                    ShowErrorMessage();
                    _commandsBusService.RaiseCommand(enCommand.CreateEJFormMessage, message);
                    return false;
                }
                else
                {
                    _commandsBusService.RaiseCommand(enCommand.CreateEJFormMessage, message);
                    // Only on success is the list refresh raised, carrying the project whose id
                    // lists were just extended.
                    _commandsBusService.RaiseCommand(enCustomCommand.RefreshProfessionalServicesList, selectedProject);

                    return true;
                }
            }
            catch (Exception e)
            {
                // Any exception from the local save or the submission is logged, shown as the
                // generic popup and returned as false; no CreateEJFormMessage is raised then.
                LogService.Log(e, "", "SaveProfessionalService");
                ShowErrorMessage();
                return false;
            }
        }

        /// <summary>
        /// Raises a translated error popup through the command bus; the optional callback runs when
        /// OK is pressed.
        /// </summary>
        private void ShowErrorMessage(Action actionAfterClick = null)
        {
            // The message template is filled with a translated argument using the invariant
            // culture.
            var messageInfo = new MessagePopupInfo
            {
                Title = _translateExtensionService.Translate("details.error.title"),
                Message = string.Format(CultureInfo.InvariantCulture, _translateExtensionService.Translate("details.error.message"), _translateExtensionService.Translate("details.error.argument_request")),
                OkText = _translateExtensionService.Translate("csOK"),
                OkAction = (x) => { actionAfterClick?.Invoke(); return Task.CompletedTask; }
            };
            _commandsBusService.RaiseCommand(enCommand.ShowPopupCommand, messageInfo);
        }

        /// <summary>
        /// Posts an empty revise body for the given id and returns the server's copy of the
        /// request.
        /// </summary>
        public Task<Response<ProfesionalServiceGetResponse>> ReviseProfService(string profServiceId)
        {
            return _webService.SendPostRequest<ProfesionalServiceReviseRequest, ProfesionalServiceGetResponse>(new ProfesionalServiceReviseRequest(), profServiceId);
        }

        /// <summary>
        /// Same pattern as revising, with a resend body.
        /// </summary>
        public Task<Response<ProfesionalServiceGetResponse>> ResendProfService(string profServiceId)
        {
            return _webService.SendPostRequest<ProfessionalServiceResendRequest, ProfesionalServiceGetResponse>(new ProfessionalServiceResendRequest(), profServiceId);
        }

        /// <summary>
        /// Maps each of the three service types to its icon constant; any other value gets an empty
        /// string.
        /// </summary>
        public string GetIconNameByProfessionalServiceType(enProfessionalServicesType professionalServiceType)
        {
            switch (professionalServiceType)
            {
                case enProfessionalServicesType.EJ:
                    return csENGINEERING_JUDGEMENT_ICON;
                case enProfessionalServicesType.Question:
                    return csQUESTION_ICON;
                case enProfessionalServicesType.RevisionEJ:
                    return csREVISE_ENGINEERING_JUDGEMENT_ICON;
                default:
                    return string.Empty;
            }
        }

        private Task<Response<SubmitPSFormResponse>> PostFormProfService<T>(T profService) where T : class, IProfessionalServiceRequest
        {
            // BadRequest is passed as an extra status to the web service along with the body and
            // request id.
            return _webService.SendPostRequest<T, SubmitPSFormResponse>(profService, profService.RequestId, HttpStatusCode.BadRequest);
        }

        /// <summary>
        /// Fetches the commands the server offers for a request at its current step; callers look
        /// for "Back" and "SubmitForm" by name.
        /// </summary>
        private Task<Response<ProfServiceUIResponse>> GetUIProfService(string profServiceId)
        {
            return _webService.SendGetRequest<ProfServiceUIResponse>(profServiceId);
        }

        /// <summary>
        /// Posts a create request and returns the server's string reply.
        /// </summary>
        private Task<Response<string>> PostNewProfService(ProfesionalServiceCreateRequest profService)
        {
            return _webService.SendPostRequest<ProfesionalServiceCreateRequest, string>(profService);
        }

        /// <summary>
        /// PUTs the header request to the address given by its own Id.
        /// </summary>
        private Task<Response<ProfesionalServicePutRequest>> PutProfService(ProfesionalServicePutRequest profService)
        {
            return _webService.SendPutRequest(profService, profService.Id);
        }

        /// <summary>
        /// Fetches the server copy of a request; callers read SerialId, Status and StatusColor from
        /// it.
        /// </summary>
        private Task<Response<ProfesionalServiceGetResponse>> GetProfService(string profServiceId)
        {
            return _webService.SendGetRequest<ProfesionalServiceGetResponse>(profServiceId);
        }

        /// <summary>
        /// Sends the document metadata as multipart form fields and returns the server's string
        /// reply, which PostDocument uses as the upload session id.
        /// </summary>
        private Task<Response<string>> PostDocumentInfo(DocumentInfoRequest documentInfo)
        {
            // The field names carry quotes because MultipartFormDataContent writes the name as
            // given in the Content-Disposition header.
            var multipartContent = new MultipartFormDataContent
            {
                { new StringContent(documentInfo.ApplicationId), "\"applicationId\"" },
                { new StringContent(documentInfo.Id), "\"id\"" },
                { new StringContent(documentInfo.ContentType), "\"contentType\"" },
                { new StringContent(documentInfo.Name), "\"name\"" },
                { new StringContent(documentInfo.Size.ToString(CultureInfo.InvariantCulture)), "\"size\"" },
                { new StringContent(documentInfo.ModifiedBy), "\"modifiedBy\"" },
                { new StringContent(documentInfo.ParentId), "\"parentId\"" },
                { new StringContent(documentInfo.Md5Hash), "\"md5Hash\"" }
            };
            return _webService.SendPostRequest<DocumentInfoRequest, string>(multipartContent);
        }

        /// <summary>
        /// Sends the whole file as one multipart part named file with the file name blob, together
        /// with the session id and the chunk fields, to the address for the document's Id.
        /// </summary>
        private Task<Response<DocumentInfoRequest>> PostDocumentContent(DocumentContentRequest documentContent)
        {
            var multipartContent = new MultipartFormDataContent
            {
                { new ByteArrayContent(documentContent.Content), "\"file\"","\"blob\"" },
                { new StringContent(documentContent.SessionId), "\"sessionId\"" },
                { new StringContent(DocumentContentRequest.PartNumber), "\"partNumber\"" },
                { new StringContent(DocumentContentRequest.StartBytes), "\"startBytes\"" },
                { new StringContent(documentContent.ChunkSize), "\"chunkSize\"" },
                { new StringContent(documentContent.EndBytes), "\"endBytes\"" },
            };

            return _webService.SendPostRequest<DocumentContentRequest, DocumentInfoRequest>(multipartContent, documentContent.Id);
        }

        /// <summary>
        /// Wraps the info in a create request and returns only whether the POST succeeded.
        /// </summary>
        private async Task<bool> PostNewProfService(ProfessionalServiceInfo professionalService)
        {
            return (await PostNewProfService(
                new ProfesionalServiceCreateRequest(professionalService))).IsSuccess;
        }

        /// <summary>
        /// Same as the plain create, except that the request is built from the object and the
        /// duplicate source.
        /// </summary>
        private async Task<bool> PostNewDuplicateProfService(ProfessionalServiceBase professionalService, ProfessionalServiceInfo duplicate)
        {
            return (await PostNewProfService(new ProfesionalServiceCreateDuplicateRequest(professionalService, duplicate))).IsSuccess;
        }

        /// <summary>
        /// Uploads the documents one after another in list order and stops at the first failure; an
        /// empty list succeeds with no calls.
        /// </summary>
        private async Task<bool> PostDocuments(ProfessionalServiceInfo professionalService)
        {
            foreach (var document in professionalService.Documents)
            {
                if (!await PostDocument(document))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the server copy only to take its SerialId; a failed or null response returns false
        /// without a PUT.
        /// </summary>
        private async Task<bool> PutProfService(ProfessionalServiceInfo professionalService)
        {
            Response<ProfesionalServiceGetResponse> response = await GetProfService(professionalService.RequestId.ToString());
            if (response is null || !response.IsSuccess)
                return false;

            // Name and requester come from the local info, the type from the info's own getter,
            // and the id from RequestId as text.
            var profService = new ProfesionalServicePutRequest
            {
                Name = professionalService.TicketName,
                CreatedBy = professionalService.RequesterLabel,
                Type = professionalService.GetProfessionalServiceType(),
                Id = professionalService.RequestId.ToString(),
                SerialId = response.Model.SerialId
            };

            return (await PutProfService(profService)).IsSuccess;
        }

        /// <summary>
        /// Adds the concrete object, then upserts its info and appends it to the cached project. If
        /// the first add fails nothing else is stored. The project list gets the info appended
        /// without a duplicate check, and the project is saved but not re-cached.
        /// </summary>
        private async Task<bool> SaveProfessionalServiceInLocalStorage(enProfessionalServicesType psType, enApplicationType applicationType, object profService, ProfessionalServiceInfo profServiceInfo)
        {
            // Stays false when the type or application type has no case, so nothing is stored and
            // false is returned.
            bool isOk = false;
            try
            {
                if (psType == enProfessionalServicesType.EJ)
                {
                    switch (applicationType)
                    {
                        case enApplicationType.Penetration:
                            var petProfService = profService as PenetrationEJ;
                            isOk = await _domainEntitiesService.AddItem(petProfService);
                            break;
                        case enApplicationType.Joint:
                            var jointProfService = profService as JointEJ;
                            isOk = await _domainEntitiesService.AddItem(jointProfService);
                            break;
                        case enApplicationType.CurtainWall:
                            var cwallProfService = profService as CurtainWallEJ;
                            isOk = await _domainEntitiesService.AddItem(cwallProfService);
                            break;
                        case enApplicationType.EndoShield:
                            var endoProfService = profService as EndoShieldEJ;
                            isOk = await _domainEntitiesService.AddItem(endoProfService);
                            break;
                        case enApplicationType.SteelProtection:
                            var steelProtProfService = profService as SteelProtectionEJ;
                            isOk = await _domainEntitiesService.AddItem(steelProtProfService);
                            break;
                    }
                }
                else if (psType == enProfessionalServicesType.Question)
                {
                    var quProfService = profService as Question;
                    isOk = await _domainEntitiesService.AddItem(quProfService);
                }
                else if (psType == enProfessionalServicesType.RevisionEJ)
                {
                    var revProfService = profService as RevisionEJ;
                    isOk = await _domainEntitiesService.AddItem(revProfService);
                }

                // If the concrete object was not added, the info and the project are not touched.
                if (!isOk)
                {
                    return isOk;
                }

                isOk = await _domainEntitiesService.AddOrUpdateItem(profServiceInfo);
                if (isOk)
                {
                    if (profServiceInfo.ProjectId.HasValue)
                    {
                        var projectFrom = await _projectService.GetProjectWithProfessionalServicesByIDFromCache(profServiceInfo.ProjectId.Value);
                        if (projectFrom != null)
                        {
                            if (projectFrom.ProfessionalServices == null)
                            {
                                projectFrom.ProfessionalServices = new List<ProfessionalServiceInfo>();
                            }
                            // An entry with the same ID is removed first, so the info replaces it
                            // rather than being listed twice.
                            var itemToRemove = projectFrom.ProfessionalServices.FirstOrDefault(x => x.ID == profServiceInfo.ID);
                            if (itemToRemove != null)
                            {
                                projectFrom.ProfessionalServices.Remove(itemToRemove);
                            }
                            projectFrom.ProfessionalServices.Add(profServiceInfo);

                            // The project save result is not used; the method's result is that of
                            // the info upsert.
                            await _domainEntitiesService.AddOrUpdateItem(projectFrom);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception is logged and the current isOk is returned, which is true if the
                // exception came after the info upsert succeeded.
                LogService.Log(e, "", "SaveProfessionalServiceInLocalStorage");
            }
            return isOk;
        }
    }
}
