/*
 * Turns one professional service object into the rows of a read-only review screen and lets the
 * user remove its attached documents. Assigning ProfessionalService runs FillData, which starts
 * FillDataAsync without awaiting it. That method builds a project block, a contact block, the four
 * EJ blocks from GetEjBlocks when the type is EJ, and a comments block, then publishes them
 * through ProfessionalServiceData along with Documents and DocumentTitle. GetEjBlocks maps stored
 * codes to display text through GetTranslation and picker lists from the data service.
 * DeleteDocumentCommand asks for confirmation and, on OK, removes the document from both the bound
 * list and the service's own list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Core.Models.App.Models;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using Document = VelvaVan.Standard.Models.App.Entities.ProfessionalServices.Document;

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// Holds the review rows and attachments for whatever service is assigned to
    /// ProfessionalService. The translation service, command bus, user service, domain cache,
    /// ApplicationType and the change flags are members of the base class; this class adds only the
    /// data service and the review state.
    /// </summary>
    public class ReviewViewModel : ProfServiceControlBaseViewModel
    {
        /// <summary>
        /// Source of the EJ form picker lists. GetEjBlocks reads it through GetEjFormData on each
        /// rebuild, so picker data is fetched again every time a service is assigned.
        /// </summary>
        private readonly IDataService _dataService;
        /// <summary>
        /// Only stores the data service and wires the delete command. No rows are built here;
        /// nothing appears until ProfessionalService is assigned.
        /// </summary>
        public ReviewViewModel(IDataService dataService)
        {
            _dataService = dataService;
            // The command's parameter is the Document to delete, and it goes straight to
            // DeleteDocument. That method only opens a confirmation popup, so invoking the command
            // never removes anything by itself.
            DeleteDocumentCommand = new DelegateCommand<Document>(nameof(DeleteDocumentCommand), (x) => { DeleteDocument(x); });
        }

        /// <summary>
        /// Read directly by FillDataAsync, GetEjBlocks and the delete OK action. Writing this field
        /// instead of the property would skip the FillData callback, and no rows would be rebuilt.
        /// </summary>
        ProfessionalServiceBase _ProfessionalService;
        public ProfessionalServiceBase ProfessionalService
        {
            get => _ProfessionalService;
            // SetProperty is handed FillData as a callback, so assigning a service here is what
            // triggers the review rows to be rebuilt. The rebuild runs asynchronously, so the rows
            // and documents change only after this setter has returned.
            set => SetProperty(ref _ProfessionalService, value, nameof(ProfessionalService), FillData);
        }

        /// <summary>
        /// Starts as an empty list so the view has something to bind before the first rebuild
        /// finishes. FillDataAsync replaces the whole list instead of adding to it, so a binding
        /// sees one new instance per rebuild.
        /// </summary>
        List<ReviewBlock> _ProfessionalServiceData = new List<ReviewBlock>();
        public List<ReviewBlock> ProfessionalServiceData
        {
            get { return _ProfessionalServiceData; }
            set { SetProperty(ref _ProfessionalServiceData, value, nameof(ProfessionalServiceData)); }
        }

        /// <summary>
        /// FillDataAsync sets this to the very collection held by the service info, so removing
        /// from it also changes the service. After the first confirmed deletion it is replaced by a
        /// separate copy.
        /// </summary>
        ICollection<Document> _Documents;
        public ICollection<Document> Documents
        {
            get { return _Documents; }
            set { SetProperty(ref _Documents, value, nameof(Documents)); }
        }

        /// <summary>
        /// Numbered header for the attachments section. It always comes out one higher than the
        /// number in the comments block title.
        /// </summary>
        string _DocumentTitle;
        public string DocumentTitle
        {
            get { return _DocumentTitle; }
            set { SetProperty(ref _DocumentTitle, value, nameof(DocumentTitle)); }
        }

        bool _IsReveiewPage;
        public bool IsReveiewPage
        {
            get { return _IsReveiewPage; }
            set { SetProperty(ref _IsReveiewPage, value, nameof(IsReveiewPage)); }
        }

        /// <summary>
        /// Holds the translated cancelled label while the service is cancelled, and null otherwise.
        /// FillDataAsync always sets StatusTitleVisible alongside it.
        /// </summary>
        string _StatusTitle;
        public string StatusTitle
        {
            get { return _StatusTitle; }
            set { SetProperty(ref _StatusTitle, value, nameof(StatusTitle)); }
        }

        bool _StatusTitleVisible;
        public bool StatusTitleVisible
        {
            get { return _StatusTitleVisible; }
            set { SetProperty(ref _StatusTitleVisible, value, nameof(StatusTitleVisible)); }
        }

        #region Commands

        /// <summary>
        /// Created once in the constructor and bound to each document's delete action, with the
        /// document as the parameter.
        /// </summary>
        public ICommand DeleteDocumentCommand { get; }
        /// <summary>
        /// Builds translated popup texts and hands a new popup view to the command bus. The
        /// document is removed only inside OkAction, so cancelling the popup leaves the list, the
        /// service and the change flags untouched.
        /// </summary>
        void DeleteDocument(Document document)
        {
            var config = new MessagePopupInfo
            {
                Title = _translateExtensionService.Translate("ej.create.mob_remove_document"),
                CancelText = _translateExtensionService.Translate("ej.buttons.mob_cancel"),
                OkText = _translateExtensionService.Translate("ej.buttons.mob_remove"),
                Message = _translateExtensionService.Translate("ej.create.mob_are_you_sure_remove_document"),
                OkAction = (x) =>
                {
                    // Removal happens before the copy a few lines down, so the new list no longer
                    // contains the document.
                    Documents.Remove(document);
                    // Both base-class change flags are set on each confirmed deletion. This holds
                    // even when Remove found nothing, because its result is not checked.
                    IsChanged = true;
                    IsChangedDuringDuplicateAction = true;
                    // A fresh List copy hands the setter a different reference than the one it
                    // holds, so the bound view receives a new collection. From here on, Documents
                    // and the service info's Documents are separate objects.
                    Documents = new List<Document>(Documents);
                    // On the first deletion Documents still shared its instance with the service's
                    // list, so the earlier Remove already took the item out and this call finds
                    // nothing. On later deletions Documents is a copy, and this call is what keeps
                    // the service's list in step with the screen.
                    _ProfessionalService.ProfessionalServiceInfo.Documents.Remove(document);
                    // OkAction has an asynchronous shape, but all its work is synchronous, so an
                    // already completed task is returned.
                    return Task.CompletedTask;
                }
            };

            // NewInstance asks the dependency service for a fresh popup view and passes this
            // config to it. Each delete request therefore gets its own popup, carrying the
            // OkAction that captured this particular document.
            var DialogView = DependencyService.Instance.Get<ITextContentPopupView>(Pelvilix.Enums.enDependencyFetchTarget.NewInstance, config);
            // The popup is not shown here directly. It is passed as the argument of
            // OpenCancelConfirmPopup on the shared command bus.
            _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.OpenCancelConfirmPopup, DialogView);
        }
        #endregion

        /// <summary>
        /// Overrides the base hook with no work. The rows and documents stay as they are until the
        /// next ProfessionalService assignment replaces them.
        /// </summary>
        public override void ClearData()
        {
        }

        /// <summary>
        /// Synchronous wrapper that can serve as the SetProperty callback. SafeFireAndForget starts
        /// the rebuild without waiting for it, so assignments in quick succession each start their
        /// own rebuild.
        /// </summary>
        void FillData()
        {
            FillDataAsync().SafeFireAndForget();
        }

        /// <summary>
        /// Builds the whole block list in a local variable and assigns ProfessionalServiceData only
        /// at the end, so the view never sees a half-built list. The numbers in the block titles
        /// come from the list's count at each step.
        /// </summary>
        async Task FillDataAsync()
        {
            // Any exception thrown while building lands in the catch below, for example one raised
            // inside GetEjBlocks. The status title may already have changed, but the previously
            // published rows and documents stay in place.
            try
            {
                // Shared by every block and row built below, so a cancelled service renders
                // uniformly dimmed.
                var isDimmed = false;

                // A cancelled service shows the translated cancelled label and dims every block
                // and row built below. The null-conditional chain makes a null service or null
                // info count as not cancelled at this check.
                if (_ProfessionalService?.ProfessionalServiceInfo?.Status == enProfessionalServiceStatus.Cancelled)
                {
                    StatusTitle = _translateExtensionService.Translate("ej.markdown.Cancelled");
                    StatusTitleVisible = true;
                    isDimmed = true;
                }
                else
                {
                    // Resetting both values keeps a label from an earlier cancelled service from
                    // staying visible after a different service is assigned.
                    StatusTitle = null;
                    StatusTitleVisible = false;
                    isDimmed = false;
                }


                // The stored project name wins. The project cache is queried only when this name
                // is null or empty.
                var projectName = _ProfessionalService.ProfessionalServiceInfo.ProjectName;

                if (string.IsNullOrEmpty(projectName))
                {
                    // Cached projects are loaded without their children. If the cache returns
                    // null, or no project has a matching ID, projectName ends up null and the
                    // project row shows no value.
                    var projects = await _domainEntitiesService.GetItemsFromCacheWithoutChildrenAsync<Project>();
                    // Matching uses ProjectId from the service info. If several cached projects
                    // share that ID, FirstOrDefault takes the first one.
                    projectName = projects?.FirstOrDefault(x => x.ID == _ProfessionalService.ProfessionalServiceInfo.ProjectId)?.Name;
                }

                // The project block has an empty title, so it carries no number, and the numbered
                // sections start at 1 with contact information.
                var projectInfo = new ReviewBlock
                {
                    IsDimmed = isDimmed,
                    Title = string.Empty,
                    Properties = new List<ReviewPropertyBlock>
                    {
                        new ReviewPropertyBlock
                        {
                            IsDimmed = isDimmed,
                            Subtitle = _translateExtensionService.Translate("ej.create.project_info"),
                            PropertyName = _translateExtensionService.Translate("ej.create.project"),
                            PropertyValue = projectName
                        }
                    }
                };

                // The contact block always carries the requester row. The rows added below depend
                // on the service type and on whether the current user is internal.
                var contactInfo = new ReviewBlock
                {
                    IsDimmed = isDimmed,
                    Title = $"1. {_translateExtensionService.Translate("ej.create.mob_contact_information")}",
                    Properties = new List<ReviewPropertyBlock>
                    {
                        new ReviewPropertyBlock
                        {
                            IsDimmed = isDimmed,
                            PropertyName = _translateExtensionService.Translate("ej.create.requester"),
                            PropertyValue = _ProfessionalService.ProfessionalServiceInfo.RequesterLabel
                        }
                    }
                };

                // Only the RevisionEJ type gets the EJ number row. The as-cast combined with ?.
                // yields a null value if the object is not a RevisionEJ, rather than throwing.
                if (_ProfessionalService.ProfessionalServiceInfo.ProfessionalServiceType == enProfessionalServicesType.RevisionEJ)
                {
                    contactInfo.Properties.Add(new ReviewPropertyBlock
                    {
                        IsDimmed = isDimmed,
                        PropertyName = $"{_translateExtensionService.Translate("ej.create.ej_number")} *",
                        PropertyValue = (_ProfessionalService as RevisionEJ)?.EjNumber
                    });
                }

                // Internal users also get a subtitle-only submit-to row, followed by contact email
                // and contact person rows; these two are added even when their values are empty.
                // Phone code and phone number rows appear only when those strings are non-empty.
                if (_userService.IsCurrentUserInternal)
                {
                    contactInfo.Properties.AddRange(new List<ReviewPropertyBlock>
                    {
                        new ReviewPropertyBlock
                        {
                            IsDimmed = isDimmed,
                            Subtitle = _translateExtensionService.Translate("ej.create.submit_to")
                        },
                        new ReviewPropertyBlock
                        {
                            IsDimmed = isDimmed,
                            PropertyName = $"{_translateExtensionService.Translate("ej.create.contact_email")} *",
                            PropertyValue = _ProfessionalService.ProfessionalServiceInfo.Email
                        },
                        new ReviewPropertyBlock
                        {
                            IsDimmed = isDimmed,
                            PropertyName = $"{_translateExtensionService.Translate("ej.create.contact_person")} *",
                            PropertyValue = _ProfessionalService.ProfessionalServiceInfo.ContactName
                        }
                    });
                    // Phone code and phone number are checked separately, so either one can appear
                    // without the other.
                    if (!string.IsNullOrEmpty(_ProfessionalService.ProfessionalServiceInfo.CountryPhoneCode))
                    {
                        contactInfo.Properties.Add(new ReviewPropertyBlock
                        {
                            IsDimmed = isDimmed,
                            PropertyName = $"{_translateExtensionService.Translate("ej.create.country_phone_code")} *",
                            PropertyValue = _ProfessionalService.ProfessionalServiceInfo.CountryPhoneCode
                        });
                    }
                    if (!string.IsNullOrEmpty(_ProfessionalService.ProfessionalServiceInfo.ContactPhoneNumber))
                    {
                        contactInfo.Properties.Add(new ReviewPropertyBlock
                        {
                            IsDimmed = isDimmed,
                            PropertyName = $"{_translateExtensionService.Translate("ej.create.contact_phone")} *",
                            PropertyValue = _ProfessionalService.ProfessionalServiceInfo.ContactPhoneNumber
                        });
                    }
                }

                // The project and contact blocks always come first. With these two entries, the
                // count used for the next title is 2.
                var professionalsServiceData = new List<ReviewBlock>
                {
                    projectInfo,
                    contactInfo
                };

                // Only the EJ type gets the four blocks from GetEjBlocks. Every other type goes
                // straight to the comments block.
                if (_ProfessionalService.ProfessionalServiceInfo.ProfessionalServiceType == enProfessionalServicesType.EJ)
                {
                    professionalsServiceData.AddRange(GetEjBlocks(isDimmed));
                }
                // Question services use the comments label with a trailing asterisk. Every other
                // type uses the additional-comments label without one.
                var commentsNextIndex = _ProfessionalService.ProfessionalServiceInfo.ProfessionalServiceType == enProfessionalServicesType.Question ? $"{_translateExtensionService.Translate("ej.create.comments")} *" : $"{_translateExtensionService.Translate("ej.create.additional_comments")}";
                // Worked numbering: for a non-EJ service the list holds 2 blocks, so this title
                // reads "2. …". For EJ it holds 2 + 4 = 6, giving "6. …". The count is read before
                // the comments block is added.
                var commentsBlock = new ReviewBlock
                {
                    IsDimmed = isDimmed,
                    Title = $"{professionalsServiceData.Count}. {commentsNextIndex}",
                    Properties = new List<ReviewPropertyBlock>
                    {
                        new ReviewPropertyBlock
                        {
                            // The comments go into FreeText rather than a name/value pair. The
                            // text comes from the info object's GetComments.
                            IsDimmed = isDimmed,
                            FreeText = _ProfessionalService.ProfessionalServiceInfo.GetComments()
                        }
                    }
                };
                // Adding the block here raises the count by one, and the attachments title below
                // depends on that.
                professionalsServiceData.Add(commentsBlock);
                // Publishing happens only after every block is built, so the view receives the
                // complete list in a single assignment.
                ProfessionalServiceData = professionalsServiceData;
                // Documents is set to the service info's own collection, not a copy, so the first
                // confirmed deletion edits the service's list directly.
                Documents = _ProfessionalService.ProfessionalServiceInfo.Documents;
                // The count is read after the comments block was added, so the attachments number
                // is one higher than the comments number: 3 for a non-EJ service, 7 for EJ.
                DocumentTitle = $"{professionalsServiceData.Count}. {_translateExtensionService.Translate("ej.create.mob_attachments")}";
            }
            catch (Exception e)
            {
                // Failures are only logged. No error reaches the user, and the previously
                // published rows remain on screen.
                LogService.Log(e, "", nameof(FillDataAsync));
            }
        }
        /// <summary>
        /// Returns exactly four blocks, chosen by ApplicationType, whose rows are filled by the
        /// first matching branch below. Each branch test accepts either the matching
        /// ApplicationType or a non-null sub-object on the service info. The tests run in the order
        /// Penetration, Joint, CurtainWall, EndoShield, SteelProtection, and only one branch runs.
        /// </summary>
        List<ReviewBlock> GetEjBlocks(bool isDimmed)
        {
            // Picker lists that GetTranslation uses to turn stored codes into display text. They
            // are fetched once per call and shared by all branches.
            var ejData = _dataService.GetEjFormData();
            #region Initialization
            // Every candidate block is created up front with an empty row list, so each branch can
            // add rows to whichever blocks it uses. Blocks that a branch leaves alone are either
            // returned empty or not returned at all.
            var assemblyDetail = new ReviewBlock()
            {
                IsDimmed = isDimmed,
                Title = $"2. {_translateExtensionService.Translate("ej.create.assembly_details")}",
                Properties = new List<ReviewPropertyBlock>()
            };
            // Filled only by the EndoShield branch.
            var endoShield = new ReviewBlock()
            {
                IsDimmed = isDimmed,
                Title = $"2. {_translateExtensionService.Translate("ej.create.endo_sheild")}",
                Properties = new List<ReviewPropertyBlock>()
            };

            // SteelProtection inserts applicationDetail as block 3, which pushes ratings to 4 and
            // additional attributes to 5. Every other type keeps them at 3 and 4. The index string
            // already ends in a space, and the format adds a second one.
            var additionalAttributesIndex = ApplicationType == enApplicationType.SteelProtection ? "4. " : "3. ";
            var ratingBlock = new ReviewBlock()
            {
                IsDimmed = isDimmed,
                Title = $"{additionalAttributesIndex} {_translateExtensionService.Translate("ej.create.ratings")}",
                Properties = new List<ReviewPropertyBlock>()
            };
            var applicationDetail = new ReviewBlock()
            {
                IsDimmed = isDimmed,
                Title = $"3. {_translateExtensionService.Translate("ej.create.application_details")}",
                Properties = new List<ReviewPropertyBlock>()
            };
            var applicationAttributesIndex = ApplicationType == enApplicationType.SteelProtection ? "5. " : "4. ";
            var additionalAttributeBlock = new ReviewBlock()
            {
                IsDimmed = isDimmed,
                Title = $"{applicationAttributesIndex} {_translateExtensionService.Translate("ej.create.additional_attributes")}",
                Properties = new List<ReviewPropertyBlock>()
            };
            // Penetration picks the penetration heading and Joint picks the joint heading. Every
            // other ApplicationType falls through to the curtain wall heading, including
            // EndoShield and SteelProtection, although the lists returned for those two do not
            // include placementDetail.
            var placementType = ApplicationType == enApplicationType.Penetration ? _translateExtensionService.Translate("ej.create.penetration_details") : ApplicationType == enApplicationType.Joint ? _translateExtensionService.Translate("ej.create.joint_details") : _translateExtensionService.Translate("ej.create.curtain_wall_details");
            var placementDetail = new ReviewBlock()
            {
                IsDimmed = isDimmed,
                Title = $"5. {placementType}",
                Properties = new List<ReviewPropertyBlock>()
            };
            // Numbered 5, like placementDetail. The EndoShield return list uses this block in
            // place of placementDetail.
            var endoShieldPlacementItem = new ReviewBlock()
            {
                IsDimmed = isDimmed,
                Title = $"5. {_translateExtensionService.Translate("ej.create.endo_shield_application")}",
                Properties = new List<ReviewPropertyBlock>()
            };
            #endregion
            //Penetration
            if (ApplicationType == enApplicationType.Penetration || ProfessionalService.ProfessionalServiceInfo.PenetrationObject != null)
            {
                // Every field in this branch is read through this cast, so the service must be a
                // PenetrationEJ whenever the branch is taken.
                var PenetrationObject = _ProfessionalService as PenetrationEJ;
                #region application detail
                assemblyDetail.Properties.Add(
                    new ReviewPropertyBlock
                    {
                        IsDimmed = isDimmed,
                        PropertyName = $"{_translateExtensionService.Translate("ej.create.application_type")} *",
                        PropertyValue = GetTranslation(ejData.ApplicationTypes, PenetrationObject.ApplicationType)
                    });
                #endregion
                #region rating
                // The F rating row is always added, with its code translated through the FRating
                // picker list. An unknown code shows as an empty value.
                ratingBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.f_rating")} *", PropertyValue = GetTranslation(ejData.FRating, PenetrationObject.PenetrationFRating) });
                // Optional rows are added only when their source string is non-empty, so a missing
                // field leaves no row at all rather than a blank one.
                if (!string.IsNullOrEmpty(PenetrationObject.PenetrationAccessibility))
                {
                    additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock
                    {
                        IsDimmed = isDimmed,
                        PropertyName = _translateExtensionService.Translate("ej.create.access_for_installation_penetrant"),
                        PropertyValue = GetTranslation(ejData.Accessibilities, PenetrationObject.PenetrationAccessibility)
                    });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.TRating))
                {
                    additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.t_rating"), PropertyValue = GetTranslation(ejData.TRating, PenetrationObject.TRating) });
                }
                // The T rating description is shown whenever it has text, regardless of which T
                // rating code is selected.
                if (!string.IsNullOrEmpty(PenetrationObject.TRatingDescription))
                {
                    additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.rating_type.t_rating_other_descr"), PropertyValue = PenetrationObject.TRatingDescription });
                }
                // These five yes/no rows are always present. Any value other than true, including
                // an unset one, is shown with the no label.
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.l_rating"), PropertyValue = _translateExtensionService.Translate(PenetrationObject.PenetrationLRating == true ? "sharing.modal.yes" : "sharing.modal.no") });
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.w_rating"), PropertyValue = _translateExtensionService.Translate(PenetrationObject.PenetrationWRating == true ? "sharing.modal.yes" : "sharing.modal.no") });
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.pipe_movement"), PropertyValue = _translateExtensionService.Translate(PenetrationObject.PenetrationMovement == true ? "sharing.modal.yes" : "sharing.modal.no") });
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.fcd"), PropertyValue = _translateExtensionService.Translate(PenetrationObject.FirestopCustomDetail == true ? "sharing.modal.yes" : "sharing.modal.no") });
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.50_pa"), PropertyValue = _translateExtensionService.Translate(PenetrationObject.PA50 == true ? "sharing.modal.yes" : "sharing.modal.no") });

                #endregion
                #region placement type

                // The penetration type row is always added. The optional rows after it follow the
                // non-empty rule, in a fixed order on screen.
                placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.penetration_type_2")} *", PropertyValue = GetTranslation(ejData.PenetrationTypes, PenetrationObject.PenetrationType) });
                if (!string.IsNullOrEmpty(PenetrationObject.BarrierType))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.barrier_type_penetrations")} *", PropertyValue = GetTranslation(ejData.BarrierTypes, PenetrationObject.BarrierType) });

                }
                if (!string.IsNullOrEmpty(PenetrationObject.MinBarrierTypeAssemblyThickness))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.min_assembly_thickness")} *", PropertyValue = PenetrationObject.MinBarrierTypeAssemblyThickness });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.MultiplePenetrantsComments))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.multiple_penetrations_comment_tooltip"), PropertyValue = PenetrationObject.MultiplePenetrantsComments });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.StudWidth))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.stud_width"), PropertyValue = PenetrationObject.StudWidth });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.BarrierTypeOther))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.other_assembly_thickness"), PropertyValue = PenetrationObject.BarrierTypeOther });
                }
                // Only the _0 penetrant fields are read here, each translated with its own picker
                // list.
                if (!string.IsNullOrEmpty(PenetrationObject.PenetrantCategory_0))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.penetrant.category")} *", PropertyValue = GetTranslation(ejData.PenetrantTypes, PenetrationObject.PenetrantCategory_0) });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.PenetrantMetallicPipe_0))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.penetrant.metallic")} *", PropertyValue = GetTranslation(ejData.MetallicTypes, PenetrationObject.PenetrantMetallicPipe_0) });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.PenetrantNonMetallicPipe_0))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.penetrant.non_metallic")} *", PropertyValue = GetTranslation(ejData.NonMetallicTypes, PenetrationObject.PenetrantNonMetallicPipe_0) });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.PenetrantDuct_0))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.penetrant.duct")} *", PropertyValue = GetTranslation(ejData.DuctTypes, PenetrationObject.PenetrantDuct_0) });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.PenetrantMechanicalSupport_0))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.penetrant.mechanical_support")} *", PropertyValue = GetTranslation(ejData.StructuralTypes, PenetrationObject.PenetrantMechanicalSupport_0) });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.PenetrantMaxPenetrantSize_0))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.max_penetrant_size")} *", PropertyValue = PenetrationObject.PenetrantMaxPenetrantSize_0 });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.PenetrantMinPenetrantSize_0))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.min_penetrant_size")}", PropertyValue = PenetrationObject.PenetrantMinPenetrantSize_0 });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.PenetrantPercentCableFill_0))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.percent_cable_fill")}", PropertyValue = PenetrationObject.PenetrantPercentCableFill_0 });
                }
                // Insulation and sleeve rows appear only when a penetration type is set and is
                // neither blank_opening nor multiple_penetrants. A null type skips them before
                // Equals is called.
                if (PenetrationObject.PenetrationType != null && !PenetrationObject.PenetrationType.Equals("blank_opening") && !PenetrationObject.PenetrationType.Equals("multiple_penetrants"))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.insulation"), PropertyValue = _translateExtensionService.Translate(PenetrationObject.Insulation == true ? "sharing.modal.yes" : "sharing.modal.no") });
                    // Insulation type and maximum thickness are shown only when Insulation is
                    // true. Once it is true, both rows are added even if their values are empty.
                    if (PenetrationObject.Insulation == true)
                    {
                        placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.insulation_type.insulation_type")} *", PropertyValue = GetTranslation(ejData.InsulationTypes, PenetrationObject.InsulationType) });
                        placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.max_insulation_thickness")} *", PropertyValue = PenetrationObject.MaxInsulationThickness });
                    }
                    if (!string.IsNullOrEmpty(PenetrationObject.QuantityPenetratingItem))
                    {
                        placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.additional_details")}", PropertyValue = PenetrationObject.QuantityPenetratingItem });
                    }
                    // Within this block the sleeve row is always present. The type row follows
                    // only when Sleeve is true; the other-description and extension rows also need
                    // Sleeve to be true and their own text to be non-empty.
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.sleeve"), PropertyValue = _translateExtensionService.Translate(PenetrationObject.Sleeve == true ? "sharing.modal.yes" : "sharing.modal.no") });
                    if (PenetrationObject.Sleeve == true)
                    {
                        placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.sleeve_type.sleeve")} *", PropertyValue = GetTranslation(ejData.SleeveTypes, PenetrationObject.SleeveType) });
                        if (!string.IsNullOrEmpty(PenetrationObject.SleeveDescription))
                        {
                            placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.sleeve_other")}", PropertyValue = PenetrationObject.SleeveDescription });
                        }
                        if (!string.IsNullOrEmpty(PenetrationObject.SleeveExtentionBeyondAssembly))
                        {
                            placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.sleeve_extension_beyond_assembly")}", PropertyValue = PenetrationObject.SleeveExtentionBeyondAssembly });
                        }
                    }

                }

                // The opening type row sits outside the type check above, so it is added for every
                // penetration, blank openings included.
                placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.opening_type.title")} *", PropertyValue = GetTranslation(ejData.OpeningTypes, PenetrationObject.OpeningType) });
                if (!string.IsNullOrEmpty(PenetrationObject.DiameterOpening))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.diameter_opening")} *", PropertyValue = PenetrationObject.DiameterOpening });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.SizeOpening))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.size_opening")} *", PropertyValue = PenetrationObject.SizeOpening });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.MinAnnularSpace))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.min_annular_space")} *", PropertyValue = PenetrationObject.MinAnnularSpace });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.MaxAnnularSpace))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.max_annular_space")} *", PropertyValue = PenetrationObject.MaxAnnularSpace });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.MinAnnularSpaceOpening))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.min_annular_space_opening")} *", PropertyValue = PenetrationObject.MinAnnularSpaceOpening });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.MaxAnnularSpaceOpening))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.max_annular_space_opening")} *", PropertyValue = PenetrationObject.MaxAnnularSpaceOpening });
                }
                // Desired firestop one and two are free text and are shown as stored, without
                // translation.
                if (!string.IsNullOrEmpty(PenetrationObject.PenetrationDesiredFirestopOne))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.desired_firestop_one")}", PropertyValue = PenetrationObject.PenetrationDesiredFirestopOne });
                }
                if (!string.IsNullOrEmpty(PenetrationObject.PenetrationDesiredFirestopTwo))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.desired_firestop_two")}", PropertyValue = PenetrationObject.PenetrationDesiredFirestopTwo });
                }
                #endregion
            }
            else if (ApplicationType == enApplicationType.Joint || ProfessionalService.ProfessionalServiceInfo.JointObject != null)
            {
                // Same pattern as the penetration branch, reading through a JointEJ cast. The
                // service must be of that type whenever this branch is taken.
                var JointEJObject = _ProfessionalService as JointEJ;
                #region application detail
                assemblyDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.application_type")} *", PropertyValue = GetTranslation(ejData.ApplicationTypes, JointEJObject.ApplicationType) });
                #endregion
                #region Rating
                // Joint ratings: the F rating row is always added, and the accessibility row only
                // when set. Movement, custom detail and PA50 are always shown as yes/no rows, with
                // no for any value other than true.
                ratingBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.f_rating")} *", PropertyValue = GetTranslation(ejData.FRating, JointEJObject.JointFRating) });
                if (!string.IsNullOrEmpty(JointEJObject.JointAccessibility))
                {
                    additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock
                    {
                        IsDimmed = isDimmed,
                        PropertyName = _translateExtensionService.Translate("ej.create.access_for_installation_penetrant"),
                        PropertyValue = GetTranslation(ejData.Accessibilities, JointEJObject.JointAccessibility)
                    });
                }
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.movement"), PropertyValue = _translateExtensionService.Translate(JointEJObject.JointMovement == true ? "sharing.modal.yes" : "sharing.modal.no") });
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.fcd"), PropertyValue = _translateExtensionService.Translate(JointEJObject.FirestopCustomDetails == true ? "sharing.modal.yes" : "sharing.modal.no") });
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.50_pa"), PropertyValue = _translateExtensionService.Translate(JointEJObject.PA50 == true ? "sharing.modal.yes" : "sharing.modal.no") });

                #endregion
                #region placement type
                // The joint type is always shown. The floor and wall assembly fields below,
                // including their one and two variants, add a row only when non-empty, and several
                // of them share the same translated label.
                placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.joint_type")} *", PropertyValue = GetTranslation(ejData.JointTypes, JointEJObject.JointType) });
                if (!string.IsNullOrEmpty(JointEJObject.JointOtherDescription))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.curtain_wall_descr")} *", PropertyValue = JointEJObject.JointOtherDescription });
                }
                if (!string.IsNullOrEmpty(JointEJObject.FloorAssemblyType))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.horizontal_assembly_joints")} *", PropertyValue = GetTranslation(ejData.FloorAssemblyTypes, JointEJObject.FloorAssemblyType) });
                }
                if (!string.IsNullOrEmpty(JointEJObject.MinHorizontalAssemblyThickness))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.min_assembly_thickness")} *", PropertyValue = JointEJObject.MinHorizontalAssemblyThickness });
                }
                if (!string.IsNullOrEmpty(JointEJObject.HorizontalAssemblyOther))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.assembly_details")} *", PropertyValue = JointEJObject.HorizontalAssemblyOther });
                }
                // The one and two horizontal variants are translated with the same
                // FloorAssemblyTypes list as the main floor assembly.
                if (!string.IsNullOrEmpty(JointEJObject.HorizontalAssemblyOne))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.horizontal_assembly_joints_one")} *", PropertyValue = GetTranslation(ejData.FloorAssemblyTypes, JointEJObject.HorizontalAssemblyOne) });
                }
                if (!string.IsNullOrEmpty(JointEJObject.MinHorizontalAssemblyOneThickness))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.min_assembly_thickness")} *", PropertyValue = JointEJObject.MinHorizontalAssemblyOneThickness });
                }
                if (!string.IsNullOrEmpty(JointEJObject.HorizontalAssemblyOneOther))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.assembly_details")} *", PropertyValue = JointEJObject.HorizontalAssemblyOneOther });
                }
                if (!string.IsNullOrEmpty(JointEJObject.HorizontalAssemblyTwo))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.horizontal_assembly_joints_two")} *", PropertyValue = GetTranslation(ejData.FloorAssemblyTypes, JointEJObject.HorizontalAssemblyTwo) });
                }
                if (!string.IsNullOrEmpty(JointEJObject.MinHorizontalAssemblyTwoThickness))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.min_assembly_thickness")} *", PropertyValue = JointEJObject.MinHorizontalAssemblyTwoThickness });
                }
                if (!string.IsNullOrEmpty(JointEJObject.HorizontalAssemblyTwoOther))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.assembly_details")} *", PropertyValue = JointEJObject.HorizontalAssemblyTwoOther });
                }

                // Wall assembly codes, including the one and two variants, are translated with
                // WallAssemblyTypes. Thickness, other and stud width values are shown as stored.
                if (!string.IsNullOrEmpty(JointEJObject.WallAssemblyType1))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.vertical_assembly_joint")} *", PropertyValue = GetTranslation(ejData.WallAssemblyTypes, JointEJObject.WallAssemblyType1) });
                }
                if (!string.IsNullOrEmpty(JointEJObject.MinVerticalAssemblyThickness))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.min_assembly_thickness")} *", PropertyValue = JointEJObject.MinVerticalAssemblyThickness });
                }
                if (!string.IsNullOrEmpty(JointEJObject.VerticalAssemblyOther))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.other_assembly_thickness")} *", PropertyValue = JointEJObject.VerticalAssemblyOther });
                }
                if (!string.IsNullOrEmpty(JointEJObject.StudWidthVerticalAssembly))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.stud_width")}", PropertyValue = JointEJObject.StudWidthVerticalAssembly });
                }
                if (!string.IsNullOrEmpty(JointEJObject.VerticalAssemblyOne))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.vertical_assembly_joint_one")} *", PropertyValue = GetTranslation(ejData.WallAssemblyTypes, JointEJObject.VerticalAssemblyOne) });
                }
                if (!string.IsNullOrEmpty(JointEJObject.MinVerticalAssemblyOneThickness))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.min_assembly_thickness")} *", PropertyValue = JointEJObject.MinVerticalAssemblyOneThickness });
                }
                if (!string.IsNullOrEmpty(JointEJObject.VerticalAssemblyOneOther))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.other_assembly_thickness")} *", PropertyValue = JointEJObject.VerticalAssemblyOneOther });
                }
                if (!string.IsNullOrEmpty(JointEJObject.StudWidthVerticalOneAssembly))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.stud_width")}", PropertyValue = JointEJObject.StudWidthVerticalOneAssembly });
                }
                if (!string.IsNullOrEmpty(JointEJObject.VerticalAssemblyTwo))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.vertical_assembly_joint_two")} *", PropertyValue = GetTranslation(ejData.WallAssemblyTypes, JointEJObject.VerticalAssemblyTwo) });
                }
                if (!string.IsNullOrEmpty(JointEJObject.MinVerticalAssemblyTwoThickness))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.min_assembly_thickness")} *", PropertyValue = JointEJObject.MinVerticalAssemblyTwoThickness });
                }
                if (!string.IsNullOrEmpty(JointEJObject.VerticalAssemblyTwoOther))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.other_assembly_thickness")} *", PropertyValue = JointEJObject.VerticalAssemblyTwoOther });
                }
                if (!string.IsNullOrEmpty(JointEJObject.StudWidthVerticalTwoAssembly))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.stud_width")}", PropertyValue = JointEJObject.StudWidthVerticalTwoAssembly });
                }

                // The maximum joint width row is always added, even when the value is empty.
                placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.max_joint_width")} *", PropertyValue = JointEJObject.MaximumJointWidth });

                if (!string.IsNullOrEmpty(JointEJObject.DesiredFirestopOne))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.desired_firestop_one")}", PropertyValue = JointEJObject.DesiredFirestopOne });
                }
                if (!string.IsNullOrEmpty(JointEJObject.DesiredFirestopTwo))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.desired_firestop_two")}", PropertyValue = JointEJObject.DesiredFirestopTwo });
                }
                // The penetrating-items row is always present. Its description follows whenever it
                // is non-empty, whatever the yes/no answer is.
                placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.are_there_penetrating_items")}", PropertyValue = _translateExtensionService.Translate(JointEJObject.PenetratingItemsConfirm == true ? "sharing.modal.yes" : "sharing.modal.no") });
                if (!string.IsNullOrEmpty(JointEJObject.PenetratingItemsSescribe))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.joint_penetrating_items_description")} *", PropertyValue = JointEJObject.PenetratingItemsSescribe });
                }

                #endregion
            }
            else if (ApplicationType == enApplicationType.CurtainWall || ProfessionalService.ProfessionalServiceInfo.CurtainWallObject != null)
            {
                // Reads through a CurtainWallEJ cast. The service must be of that type whenever
                // this branch is taken.
                var CurtainWallEJObject = _ProfessionalService as CurtainWallEJ;
                #region application detail
                assemblyDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.application_type")} *", PropertyValue = GetTranslation(ejData.ApplicationTypes, CurtainWallEJObject.ApplicationType) });
                #endregion
                #region Rating
                ratingBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.f_rating")} *", PropertyValue = GetTranslation(ejData.FRating, CurtainWallEJObject.CurtainWallFRating) });
                if (!string.IsNullOrEmpty(CurtainWallEJObject.CurtainWallAccessibility))
                {
                    additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock
                    {
                        IsDimmed = isDimmed,
                        PropertyName = _translateExtensionService.Translate("ej.create.access_for_installation_penetrant"),
                        PropertyValue = GetTranslation(ejData.Accessibilities, CurtainWallEJObject.CurtainWallAccessibility)
                    });
                }
                // L rating and movement are tested directly as plain booleans. The custom detail
                // and PA50 rows use == true, so anything but true shows no.
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.l_rating"), PropertyValue = _translateExtensionService.Translate(CurtainWallEJObject.CurtainWallLRating ? "sharing.modal.yes" : "sharing.modal.no") });
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.movement"), PropertyValue = _translateExtensionService.Translate(CurtainWallEJObject.CurtainWallMovement ? "sharing.modal.yes" : "sharing.modal.no") });
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.fcd"), PropertyValue = _translateExtensionService.Translate(CurtainWallEJObject.FirestopCustomDetail == true ? "sharing.modal.yes" : "sharing.modal.no") });
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.50_pa"), PropertyValue = _translateExtensionService.Translate(CurtainWallEJObject.PA50 == true ? "sharing.modal.yes" : "sharing.modal.no") });

                #endregion
                #region placement type

                // The curtain wall type row is always shown, translated with the CurtainWallTypes
                // list.
                placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.curtain_wall_type")} *", PropertyValue = GetTranslation(ejData.CurtainWallTypes, CurtainWallEJObject.CurtainWallType) });
                if (!string.IsNullOrEmpty(CurtainWallEJObject.CurtainWallConditionDescription))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.curtain_wall_descr")}", PropertyValue = CurtainWallEJObject.CurtainWallConditionDescription });
                }
                if (!string.IsNullOrEmpty(CurtainWallEJObject.SpandrelAddressingMethod))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.spandrel_addressing_method")} *", PropertyValue = GetTranslation(ejData.MethodSpandrel, CurtainWallEJObject.SpandrelAddressingMethod) });
                }
                // The spandrel description is shown only when the method code is exactly
                // otherPleaseDescribe and the description is non-empty. A description stored
                // alongside any other method stays hidden.
                if (!string.IsNullOrEmpty(CurtainWallEJObject.SpandrelAddressingMethodDescription)
                    && CurtainWallEJObject.SpandrelAddressingMethod == "otherPleaseDescribe")
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.other_joint")}", PropertyValue = CurtainWallEJObject.SpandrelAddressingMethodDescription });
                }
                // Facade type and transom heights are shown as stored, not translated.
                if (!string.IsNullOrEmpty(CurtainWallEJObject.TypeExteriorFacade))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.type_exterior_facade")}", PropertyValue = CurtainWallEJObject.TypeExteriorFacade });
                }
                if (!string.IsNullOrEmpty(CurtainWallEJObject.UpperTransomFloorHeight))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.height_upper_floor")}", PropertyValue = CurtainWallEJObject.UpperTransomFloorHeight });
                }
                if (!string.IsNullOrEmpty(CurtainWallEJObject.LowerTransomFloorHeight))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.height_lower_floor")}", PropertyValue = CurtainWallEJObject.LowerTransomFloorHeight });
                }
                // The maximum joint width row is always added, even when the value is empty.
                placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.max_joint_width")} *", PropertyValue = CurtainWallEJObject.CurtainWallMaxJointWidth });

                if (!string.IsNullOrEmpty(CurtainWallEJObject.OtherAssembly))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.assembly_details")} *", PropertyValue = CurtainWallEJObject.OtherAssembly });
                }
                // A set wall assembly type produces two rows: a yes answer, and the type
                // translated through WallAssemblyTypesShortList. An empty type produces a single
                // no row.
                if (!string.IsNullOrEmpty(CurtainWallEJObject.WallAssemblyType))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.is_vertical_assembly_joint")}", PropertyValue = _translateExtensionService.Translate("sharing.modal.yes") });
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.vertical_assembly_joint")} *", PropertyValue = GetTranslation(ejData.WallAssemblyTypesShortList, CurtainWallEJObject.WallAssemblyType) });
                }
                else
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.is_vertical_assembly_joint")}", PropertyValue = _translateExtensionService.Translate("sharing.modal.no") });
                }
                if (!string.IsNullOrEmpty(CurtainWallEJObject.MinimumCurtainWallVerticalAssemblyThickness))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.min_assembly_thickness")} *", PropertyValue = CurtainWallEJObject.MinimumCurtainWallVerticalAssemblyThickness });
                }
                if (!string.IsNullOrEmpty(CurtainWallEJObject.CurtainWallVerticalAssemblyOtherAssembly))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.assembly_details")} *", PropertyValue = CurtainWallEJObject.CurtainWallVerticalAssemblyOtherAssembly });
                }
                if (!string.IsNullOrEmpty(CurtainWallEJObject.CurtainWallVerticalAssemblyStudWidth))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.stud_width")}", PropertyValue = CurtainWallEJObject.CurtainWallVerticalAssemblyStudWidth });
                }
                if (!string.IsNullOrEmpty(CurtainWallEJObject.HorizontalAssemblyCurtainWall))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.horizontal_assembly_joints")} *", PropertyValue = GetTranslation(ejData.HorizontalAssembly, CurtainWallEJObject.HorizontalAssemblyCurtainWall) });
                }
                // Minimum assembly thickness is shown only together with a horizontal assembly. A
                // thickness on its own adds no row.
                if (!string.IsNullOrEmpty(CurtainWallEJObject.HorizontalAssemblyCurtainWall) && !string.IsNullOrEmpty(CurtainWallEJObject.MinAssemblyThickness))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.min_assembly_thickness")} *", PropertyValue = CurtainWallEJObject.MinAssemblyThickness });
                }
                if (!string.IsNullOrEmpty(CurtainWallEJObject.DesiredOptionOne))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.desired_firestop_one")}", PropertyValue = CurtainWallEJObject.DesiredOptionOne });
                }
                if (!string.IsNullOrEmpty(CurtainWallEJObject.DesiredOptionTwo))
                {
                    placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.desired_firestop_two")}", PropertyValue = CurtainWallEJObject.DesiredOptionTwo });
                }
                // An unset IsJointPenetrated shows the no label here, and the HasValue check below
                // then skips the description.
                placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.are_there_penetrating_items")}", PropertyValue = _translateExtensionService.Translate(CurtainWallEJObject.IsJointPenetrated == true ? "sharing.modal.yes" : "sharing.modal.no") });
                if (CurtainWallEJObject.IsJointPenetrated.HasValue)
                {
                    // The description needs both a true answer and non-empty text.
                    if (CurtainWallEJObject.IsJointPenetrated.Value && !string.IsNullOrEmpty(CurtainWallEJObject.JointPenetratingItemsDescription))
                    {
                        placementDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.joint_penetrating_items_description")}", PropertyValue = CurtainWallEJObject.JointPenetratingItemsDescription });
                    }
                }
                #endregion
            }
            else if (ApplicationType == enApplicationType.EndoShield || ProfessionalService.ProfessionalServiceInfo.EndoShieldObject != null)
            {
                // Reads through an EndoShieldEJ cast. The application type row is added both to
                // the endoShield block and to assemblyDetail.
                var EndoShieldEJObject = _ProfessionalService as EndoShieldEJ;
                #region application detail
                endoShield.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.application_type")} *", PropertyValue = GetTranslation(ejData.ApplicationTypes, EndoShieldEJObject.ApplicationType) });
                // This comment row shares the endo_shield_application label with the application
                // picker row in the placement block.
                if (!string.IsNullOrEmpty(EndoShieldEJObject.EndoShieldComment))
                {
                    endoShield.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.endo_shield_application")}", PropertyValue = EndoShieldEJObject.EndoShieldComment });
                }
                assemblyDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.application_type")} *", PropertyValue = GetTranslation(ejData.ApplicationTypes, EndoShieldEJObject.ApplicationType) });
                #endregion
                #region Rating
                // The rating row uses the EndoFRating list and the generic rating label instead of
                // the F rating ones.
                ratingBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.rating")} *", PropertyValue = GetTranslation(ejData.EndoFRating, EndoShieldEJObject.EndoShieldFRating) });
                if (!string.IsNullOrEmpty(EndoShieldEJObject.EndoShieldFRatingOther))
                {
                    ratingBlock.Properties.Add(new ReviewPropertyBlock
                    {
                        IsDimmed = isDimmed,
                        PropertyName = _translateExtensionService.Translate("ej.create.endoshield_rating_type_other_descr"),
                        PropertyValue = EndoShieldEJObject.EndoShieldFRatingOther
                    });
                }
                #endregion
                #region placement type
                // Application and service item rows go to endoShieldPlacementItem, the fourth
                // block returned for EndoShield. Codes are translated; free-text fields are shown
                // as stored. Each row needs a non-empty value.
                if (!string.IsNullOrEmpty(EndoShieldEJObject.EndoShieldApplication))
                {
                    endoShieldPlacementItem.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.endo_shield_application")}", PropertyValue = GetTranslation(ejData.EndoShieldApplicationDetails, EndoShieldEJObject.EndoShieldApplication) });
                }
                if (!string.IsNullOrEmpty(EndoShieldEJObject.EndoShieldApplicationOther))
                {
                    endoShieldPlacementItem.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.endo_shield_application_type.describe_other")}", PropertyValue = EndoShieldEJObject.EndoShieldApplicationOther });
                }
                if (!string.IsNullOrEmpty(EndoShieldEJObject.EndoShieldServiceItem))
                {
                    endoShieldPlacementItem.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.service_item")}", PropertyValue = GetTranslation(ejData.ServiceItemTypes, EndoShieldEJObject.EndoShieldServiceItem) });
                }
                if (!string.IsNullOrEmpty(EndoShieldEJObject.EndoShieldServiceOther))
                {
                    endoShieldPlacementItem.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.service_item_types.otherDescription")}", PropertyValue = EndoShieldEJObject.EndoShieldServiceOther });
                }
                if (!string.IsNullOrEmpty(EndoShieldEJObject.MinimumSize))
                {
                    endoShieldPlacementItem.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.service_item_minimum_size")}", PropertyValue = EndoShieldEJObject.MinimumSize });
                }
                if (!string.IsNullOrEmpty(EndoShieldEJObject.MaximumSize))
                {
                    endoShieldPlacementItem.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.service_item_maximum_size")}", PropertyValue = EndoShieldEJObject.MaximumSize });
                }
                // The custom detail row is always added to the additional attributes. The wrapping
                // and not-wrapped notes are added only when non-empty.
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.fcd"), PropertyValue = _translateExtensionService.Translate(EndoShieldEJObject.FirestopCustomDetail == true ? "sharing.modal.yes" : "sharing.modal.no") });
                if (!string.IsNullOrEmpty(EndoShieldEJObject.MultipleServiceItemsWrappingTogether))
                {
                    additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.multiple_service_items_wrapping_together")}", PropertyValue = EndoShieldEJObject.MultipleServiceItemsWrappingTogether });
                }
                if (!string.IsNullOrEmpty(EndoShieldEJObject.ServiceItemsNotWrapped))
                {
                    additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.service_items_not_wrapped")}", PropertyValue = EndoShieldEJObject.ServiceItemsNotWrapped });
                }
                #endregion
            }
            else if (ApplicationType == enApplicationType.SteelProtection || ProfessionalService.ProfessionalServiceInfo.SteelProtectionObject != null)
            {
                // Reads through a SteelProtectionEJ cast. The rating row uses
                // SteelProtectionRatings and the generic rating label.
                var steelProtectionObject = _ProfessionalService as SteelProtectionEJ;
                #region Application Detail
                assemblyDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.application_type")} *", PropertyValue = GetTranslation(ejData.ApplicationTypes, steelProtectionObject.ApplicationType) });
                #endregion
                #region Rating
                ratingBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.rating")} *", PropertyValue = GetTranslation(ejData.SteelProtectionRatings, steelProtectionObject.SteelProtectionRating) });
                // The other-rating row appears whenever its text is present, independent of the
                // chosen rating code.
                if (!string.IsNullOrEmpty(steelProtectionObject.SteelProtectionOtherRating))
                {
                    ratingBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.other_rating")} *", PropertyValue = steelProtectionObject.SteelProtectionOtherRating });
                }
                #endregion
                #region Placement Type
                // Application, product and service item details go to applicationDetail, which is
                // returned as block 3 for SteelProtection. Each row is added only when non-empty,
                // and codes are translated through the steel protection lists.
                if (!string.IsNullOrEmpty(steelProtectionObject.ApplicationDetail))
                {
                    applicationDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.application_details")} *", PropertyValue = GetTranslation(ejData.SteelProtectionApplicationTypes, steelProtectionObject.ApplicationDetail)});
                }
                if (!string.IsNullOrEmpty(steelProtectionObject.OtherApplicationDetail))
                {
                    applicationDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.other_application_details")} *", PropertyValue = steelProtectionObject.OtherApplicationDetail});
                }
                if (!string.IsNullOrEmpty(steelProtectionObject.ProductDetail))
                {
                    applicationDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.product_details")} *", PropertyValue = GetTranslation(ejData.SteelProtectionProductDetails, steelProtectionObject.ProductDetail) });
                }
                if (!string.IsNullOrEmpty(steelProtectionObject.ServiceItem))
                {
                    applicationDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.service_item")} *", PropertyValue = GetTranslation(ejData.SteelProtectionServiceItems, steelProtectionObject.ServiceItem)});
                }
                if (!string.IsNullOrEmpty(steelProtectionObject.OtherServiceItem))
                {
                    applicationDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.other_service_item")} *", PropertyValue = steelProtectionObject.OtherServiceItem});
                }
                if (!string.IsNullOrEmpty(steelProtectionObject.ServiceItemDimensions))
                {
                    applicationDetail.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.service_item_dimensions")} *", PropertyValue = steelProtectionObject.ServiceItemDimensions});
                }
                // The custom detail yes/no row is always added. The multiple-items and
                // unable-to-coat notes follow only when non-empty.
                additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = _translateExtensionService.Translate("ej.create.fcd"), PropertyValue = _translateExtensionService.Translate(steelProtectionObject.FirestopCustomDetail == true ? "sharing.modal.yes" : "sharing.modal.no") });
                if (!string.IsNullOrEmpty(steelProtectionObject.MultipleServiceItemDetails))
                {
                    additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.multiple_service_items_wrapping_together")}", PropertyValue = steelProtectionObject.MultipleServiceItemDetails});
                }
                if (!string.IsNullOrEmpty(steelProtectionObject.UnableToFullyCoatServiceItem))
                {
                    additionalAttributeBlock.Properties.Add(new ReviewPropertyBlock { IsDimmed = isDimmed, PropertyName = $"{_translateExtensionService.Translate("ej.create.unable_to_fully_coat_service_item")}", PropertyValue = steelProtectionObject.UnableToFullyCoatServiceItem });
                }
                #endregion
            }
            // The returned set depends only on ApplicationType, not on which branch filled the
            // rows. EndoShield swaps placementDetail for endoShieldPlacementItem. SteelProtection
            // puts applicationDetail second and leaves placement out. Every other value gets
            // assembly, rating, additional attributes and placement, in that order, numbered 2 to
            // 5.
            if (ApplicationType == enApplicationType.EndoShield)
                return new List<ReviewBlock> { assemblyDetail, ratingBlock, additionalAttributeBlock, endoShieldPlacementItem };
            if (ApplicationType == enApplicationType.SteelProtection)
                return new List<ReviewBlock> { assemblyDetail, applicationDetail, ratingBlock, additionalAttributeBlock };
            return new List<ReviewBlock> { assemblyDetail, ratingBlock, additionalAttributeBlock, placementDetail };
        }
        /// <summary>
        /// Finds the first picker item whose Value equals the stored code and returns its
        /// DisplayValue, or an empty string when nothing matches. Example: with one item mapping
        /// "a" to "Alpha", code "a" gives "Alpha", while "b" gives "". A null list makes
        /// FirstOrDefault throw, and that exception ends up in FillDataAsync's catch.
        /// </summary>
        string GetTranslation(IEnumerable<EJPickerItemDataModel> pickerItems, string seletedData)
        {
            var commonPickerKey = string.Empty;
            // String == is an ordinal comparison, so the stored code must match the item's Value
            // exactly, including case.
            var commonPickerItem =
                pickerItems.FirstOrDefault(x => x.Value == seletedData);
            if (commonPickerItem != null)
            {
                // DisplayValue is returned as stored on the picker item. Unlike the labels, it is
                // not passed through the translation service here.
                commonPickerKey = commonPickerItem.DisplayValue;
            }
            return commonPickerKey;
        }
    }
}
