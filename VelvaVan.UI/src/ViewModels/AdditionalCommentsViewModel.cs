/*
 * Holds the free-text comment for one step of a professional-service form and marks the form as
 * changed whenever the text really differs. Validation requires a non-blank comment only in
 * question mode. Duplicating a service copies its comments in, but only while the user has not
 * edited the comment since the duplicate action began.
 */
using VelvaVan.Standard.Models.App.Enums;
using System.Threading.Tasks;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.UI.ViewModels
{
    public class AdditionalCommentsViewModel : ProfServiceControlBaseViewModel
    {
        private string _Comment = string.Empty;
        private bool _IsQuestion;
        private bool _WasVisitedComment;
        public bool IsQuestion
        {
            get => _IsQuestion;
            set => SetProperty(ref _IsQuestion, value);
        }

        /// <summary>
        /// Question mode adds an asterisk to mark the comment as required, matching the rule in
        /// Validate.
        /// </summary>
        public string CommentsLabel => IsQuestion
                    ? _translateExtensionService.Translate("ej.create.comments") + " *"
                    : _translateExtensionService.Translate("ej.create.additional_comments");

        public string Comment
        {
            get => _Comment;
            set
            {
                // Assigning the same text returns before the change flags are set, so rebinding an
                // unchanged value does not mark the form as edited.
                if (_Comment.Equals(value))
                {
                    return;
                }
                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _Comment, value);
            }
        }

        public bool WasVisitedComment
        {
            get => _WasVisitedComment;
            set => SetProperty(ref _WasVisitedComment, value);
        }

        public override void ClearData()
        {
            Comment = string.Empty;
            WasVisitedComment = false;
            // Reset after assigning Comment, because that assignment itself sets IsChanged when
            // the old text was not empty.
            IsChanged = false;
        }

        public override Task Validate()
        {
            WasVisitedComment = true;
            // Whitespace-only text counts as empty, so "  " is invalid when IsQuestion is true and
            // valid when it is false.
            IsValid = !string.IsNullOrEmpty(_Comment.Trim()) || !IsQuestion;
            return Task.CompletedTask;
        }

        internal override void ApplyDuplicate(enApplicationType applicationType, ProfessionalServiceInfo professionalServiceInfo)
        {
            if (IsChangedDuringDuplicateAction)
            {
                return;
            }

            // A null from the service becomes an empty string, which keeps _Comment non-null for
            // the setter's Equals call and for Trim in Validate.
            Comment = professionalServiceInfo.GetComments() ?? string.Empty;
        }
    }
}
