/*
 * Seeds the local Country table with a fixed list of three countries when it holds none. If any
 * country is already stored, it returns true and writes nothing. Otherwise it returns the result
 * of the save. All errors give false, and a full-storage error also raises StorageIsFull on the
 * command bus.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Models.Exceptions;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.Services.Implementations
{
	public class DataMigrationService : IDataMigrationService
	{
		private readonly IDomainEntitiesService _domainEntitiesService;
		private readonly ICommandsBus<enCustomCommand> _commandsBus;

		public DataMigrationService(IDomainEntitiesService domainEntitiesService, ICommandsBus<enCustomCommand> commandsBus)
		{
			_domainEntitiesService = domainEntitiesService;
			_commandsBus = commandsBus;
		}

		public async Task<bool> Migrate()
		{
			try
			{
				List<Country> countryList = await _domainEntitiesService.GetBaseItemsAsync<Country>();

				// Any existing row counts as already migrated, so a partly filled table is not
				// completed here.
				if (countryList != null && countryList.Count > 0)
				{
					return true;
				}

				// Germany maps to E3Selector, while the United States and Canada map to JALLALIA.
				return await _domainEntitiesService.AddOrUpdateItems(new List<Country>
				{
					new Country
					{
						Code = "DE",
						Name = "Germany",
						WorkflowRegionType = enWorkflowRegionType.E3Selector
					},
					new Country
					{
						Code = "US",
						Name = "United States",
						WorkflowRegionType = enWorkflowRegionType.JALLALIA
					},
					new Country
					{
						Code = "CA",
						Name = "Canada",
						WorkflowRegionType = enWorkflowRegionType.JALLALIA
					}
				});
			}
			catch (FullStorageException fullEx)
			{
				// This catch comes before the general one, so full storage also tells listeners
				// through StorageIsFull.
				LogService.Log(fullEx, "", nameof(Migrate));
				_commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.StorageIsFull);
				return false;
			}
			catch (Exception ex)
			{
				// Any other error is only logged, and the caller gets false.
				LogService.Log(ex, "", nameof(Migrate));
				return false;
			}
		}
	}
}
