/*
 * Contract for comments on a professional service's discussion: loading them with a count, sending
 * one, marking a list as read, and turning a number into display text.
 */
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelvaVan.Services.Contracts
{
    public interface ICommentsService
    {           
        /// <summary>
        /// The tuple carries the comment list, an integer and a ProfessionalServiceInfo;
        /// isFromCache defaults to true, so a non-cached load must pass false.
        /// </summary>
        Task<Tuple<IList<Comment>, int, ProfessionalServiceInfo>> GetCommentsByDiscussionID(ProfessionalServiceInfo professionalServiceInfo, bool isFromCache = true);
        Task<Tuple<bool, ProfessionalServiceInfo>> SendComment(string message, ProfessionalServiceInfo model);
        Task MarkCommentsAsWasRead(IList<Comment> comments, ProfessionalServiceInfo professionalServiceInfo);
        string GetDisplayedNumberIndicatorValue(int number);         
    }
}
