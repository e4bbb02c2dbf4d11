/*
 * Loads, counts, marks and sends comments for one professional service discussion.
 * GetCommentsByDiscussionID runs one call at a time. It takes comments from the cache or the web
 * and stores those not already kept locally. It then recounts unread comments and announces a
 * changed count on the command bus. MarkCommentsAsWasRead flags comments read, then saves them and
 * refreshes the owning project's unread state in parallel. SendComment posts a message, then
 * refetches past the cache and marks the newest comment read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using VelvaVan.Data.Models;
using VelvaVan.Data.Models.App.Models;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Web.Requests;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Services;

namespace VelvaVan.Services.Implementations
{
	public class CommentsService : BaseService<enCustomCommand>, ICommentsService, IDisposable
	{
		private readonly IUserService _userService;
		private readonly IProjectService _projectService;
		/// <summary>
		/// One permit: concurrent GetCommentsByDiscussionID calls queue here. SendComment posts
		/// without it and only takes it through the refetch.
		/// </summary>
		private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);

		public CommentsService(IUserService userService, IProjectService projectService)
		{
			_userService = userService;
			_projectService = projectService;
		}

		public async Task<Tuple<IList<Comment>, int, ProfessionalServiceInfo>> GetCommentsByDiscussionID
			(ProfessionalServiceInfo professionalServiceInfo, bool isFromCache = true)
		{
			await _semaphoreSlim.WaitAsync();
			int countOfNewComments = 0;
			IList<Comment> result = new List<Comment>();

			try
			{
				_synchronizationService.RegisterForSynchronization(professionalServiceInfo);
				// The key is the discussion ID followed by "Comments", for example 42 gives
				// "42Comments".
				var cacheKey = $"{professionalServiceInfo.ID}Comments";
				Response<IList<Comment>> response;
				// With isFromCache false the web is always asked, and a successful answer replaces
				// the cached list.
				if (isFromCache && _cacheService.Exists<CommentsListModel>(cacheKey))
				{
					response = _cacheService.GetItem<CommentsListModel>(cacheKey).Model;
				}
				else
				{
					response = await _webService.SendGetRequest<IList<Comment>>(professionalServiceInfo.ID, HttpStatusCode.InternalServerError, HttpStatusCode.Forbidden);
					if (!response.IsSuccess)
					{
						// A failed request returns an empty list and zero; the finally block still
						// unregisters and releases the semaphore.
						return new Tuple<IList<Comment>, int, ProfessionalServiceInfo>(result, countOfNewComments, professionalServiceInfo);
					}
					_cacheService.AddOrUpdate(new CommentsListModel(response, cacheKey), cacheKey);
				}
				result = response.Model;
				if (result != null || result.Any())
				{
					// CommentsObjects is replaced with the comments already stored locally for
					// this discussion.
					professionalServiceInfo.CommentsObjects = await _domainEntitiesService.GetItemsAsync<Comment>(x => x.DiscussionId == professionalServiceInfo.ID);
				}

				// New comments are web comments that match no stored one under
				// BaseEqualityComparer.
				var newComments = response.Model.Except(professionalServiceInfo.CommentsObjects, new BaseEqualityComparer<Comment>());
				countOfNewComments = newComments.Count();

				// Without a current user nothing is stored, and the count returned is just the
				// number of new web comments.
				if (_userService.CurrentUser != null)
				{
					if (countOfNewComments > 0)
					{
						await _domainEntitiesService.AddOrUpdateItems(newComments);
						professionalServiceInfo.CommentsObjects.AddRange(newComments);
					}

					// The count becomes every unread comment in the discussion, not only new ones:
					// 2 new plus 3 older unread gives 5.
					countOfNewComments = professionalServiceInfo.CommentsObjects.Where(x => !x.WasRead).Count();
					// The event fires only when the count changed and is above zero, so a drop to
					// zero raises nothing here.
					if (professionalServiceInfo.NewCommentsCount != countOfNewComments && countOfNewComments > 0)
					{
						professionalServiceInfo.NewCommentsCount = countOfNewComments;
						_commandsBusService.RaiseCommand(enCustomCommand.NewCommentsArrived, professionalServiceInfo);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed; the method returns whatever list and count it
				// reached.
				LogService.Log(ex, "", nameof(GetCommentsByDiscussionID));
			}
			finally
			{
				_synchronizationService.UnRegisterFromSynchronization(professionalServiceInfo);
				_semaphoreSlim.Release();
			}
			return new Tuple<IList<Comment>, int, ProfessionalServiceInfo>(result,
				countOfNewComments,
				professionalServiceInfo);
		}

		public Task MarkCommentsAsWasRead(IList<Comment> comments, ProfessionalServiceInfo professionalServiceInfo)
		{
			// Null or empty input changes nothing and raises no command.
			if (comments == null || !comments.Any())
			{
				return Task.CompletedTask;
			}

			comments.ForEach(x => x.WasRead = true);
			professionalServiceInfo.NewCommentsCount = 0;

			_commandsBusService.RaiseCommand(enCustomCommand.CommentsMarkedAsRead, professionalServiceInfo);

			// Both saves run concurrently. Unwrap is needed because ContinueWith with an async
			// lambda yields a task of a task; without it, WhenAll could finish before the project
			// is saved.
			return Task.WhenAll(new[]
			{
				_projectService
				.GetProjectWithProfessionalServicesByIDFromCache(professionalServiceInfo.ProjectIdColumn.Value)
					.ContinueWith(async x =>
					{
						x.Result.UpdateHasUnread();
						await _domainEntitiesService.AddOrUpdateItem(x.Result);
					}).Unwrap(),
				_domainEntitiesService.UpdateItemsAsync(comments)
			});
		}

		public async Task<Tuple<bool, ProfessionalServiceInfo>> SendComment(string message, ProfessionalServiceInfo model)
		{
			// Checked before posting, since the refetch below changes CommentsObjects.
			bool isFirstComment = model.CommentsObjects == null || !model.CommentsObjects.Any();

			Response<SendCommentRequest> sendCommentResponse = await _webService.SendPostRequest(new SendCommentRequest(message,
				model.ID,
				_userService.CurrentUser.ID),
				new[] { HttpStatusCode.Forbidden });
			if (!sendCommentResponse.IsSuccess)
			{
				if (sendCommentResponse.Exception != null)
				{
					// A failure carrying an exception is rethrown; one without returns false with
					// the model unchanged.
					throw sendCommentResponse.Exception;
				}

				return new Tuple<bool, ProfessionalServiceInfo>(false, model);
			}

			if (isFirstComment)
			{
				await Task.Delay(TimeSpan.FromSeconds(1));
			}


			// Bypassing the cache makes the just-sent comment part of the list.
			Tuple<IList<Comment>, int, ProfessionalServiceInfo> getCommentsTask = await GetCommentsByDiscussionID(model, false);
			// The newest comment by CreatedAt is taken as the one just sent; Last throws if the
			// list is empty.
			Comment lastComment = getCommentsTask.Item3.CommentsObjects.OrderBy(x => x.CreatedAt).Last();
			lastComment.WasRead = true;
			await _domainEntitiesService.UpdateItemAsync(lastComment);
			getCommentsTask.Item3.NewCommentsCount = 0;
			_commandsBusService.RaiseCommand(enCustomCommand.CommentWasSent, getCommentsTask.Item3);
			return new Tuple<bool, ProfessionalServiceInfo>(true, getCommentsTask.Item3);
		}

		/// <summary>
		/// Caps the badge text at "99": 150 gives "99", 7 gives "7".
		/// </summary>
		public string GetDisplayedNumberIndicatorValue(int number)
		{
			if (number > 99)
			{
				return "99";
			}

			return number.ToString(CultureInfo.CurrentCulture);
		}

		public void Dispose()
		{
			_semaphoreSlim?.Dispose();
			GC.SuppressFinalize(this);
		}
	}
}
