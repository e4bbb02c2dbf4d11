/*
 * Contract for solutions built from typicals: opening and downloading their PDF documents singly
 * or in batches with progress, assigning them to a project or saving them unassigned, deleting
 * them, and listing unassigned or per-project solutions. Most document calls take
 * isTypicalSystemUL alongside the typical, so the same flag must be passed when later checking or
 * locating a download.
 */
using VelvaVan.Core.Models.App.SnackBars;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Search;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Pelvilix.Data.Models;

namespace VelvaVan.Services.Contracts
{
    public interface ISolutionService
    {                
        Task OpenPDF(Typical typical, bool isTypicalSystemUL);
        /// <summary>
        /// currentIndex and totalCount default to 1 for a single file; a snackbar element and a
        /// cancellation source can be passed to show progress and stop the download.
        /// </summary>
        Task<(string localFilePath, bool isOk)> DownloadPDFDocumentWithProgressIndicator(Typical typical, bool isTypicalSystemUL, int currentIndex = 1, int totalCount = 1, IDownloadSnackbarElement downloadSnackbarElement = null, System.Threading.CancellationTokenSource cancellationTokenSource = null);
        Task<bool> DownloadPDFDocumentWithProgressIndicatorAndOpen(Typical typical, bool isTypicalSystemUL);
        /// <summary>
        /// Returns overall success, how many were downloaded and a list of strings for the failed
        /// ones.
        /// </summary>
        Task<(bool result, int downloadedCount, IEnumerable<string> failedDownloadList)> DownloadPDFDocumentsWithProgressIndicatorByTypicals(IEnumerable<Typical> selectedSolutions, IDownloadSnackbarElement downloadSnackbarElement,  System.Threading.CancellationTokenSource cancellationTokenSource);
        Task<Tuple<bool, string>> DownloadAndSavePDF(Typical typical, bool isTypicalSystemUL);
        /// <summary>
        /// selectedItem pairs a project with one of its levels; optionIds and selectedItem may be
        /// null.
        /// </summary>
        Task<bool> AssignSolutionToProjectUI(List<Typical> typicals, Project project, bool isJALLALIARegion, List<int> optionIds = null, Tuple<Project, ProjectLevel> selectedItem = null);
        /// <summary>
        /// typicals is a params array after the optional optionIds, so passing typicals
        /// positionally also requires passing optionIds, or naming the argument.
        /// </summary>
        Task<bool> SaveUnAssignedSolutionUI(bool isJALLALIARegion, List<int> optionIds = null, params Typical[] typicals);
        /// <summary>
        /// Three delete calls: one with UI, one without taking several IDs, and one taking a single
        /// ID with undo in its name.
        /// </summary>
        Task<bool> DeleteSolutionsUI(params Guid[] solutionIds);
        Task<bool> DeleteSolutions(params Guid[] solutiondIds);
        Task<bool> DeleteSolutionsViaUndo(Guid solutionID);              
        Task<Response<IList<Solution>>> GetUnAssignedSolutions();
        Task<Response<IList<Solution>>> GetSolutionsByProject(Project project);
        /// <summary>
        /// This lookup and the one below it are synchronous and use the typical with the same flag
        /// as the download.
        /// </summary>
        string GetSavedDocumentPathByTypical(Typical typical, bool isTypicalSystemUL);
        bool IsTypicalDocumentDownloaded(Typical typical, bool isTypicalSystemUL);
        public string GetImageByCommonSearchOption(string uiName, CommonSearchOption model);

    }
}
