/*
 * Fills the picker lists for a settings page, with countries and languages fetched in parallel
 * from the user service and time zones, units and currencies built from constant tables, and then
 * applies default selections after navigation. Choosing a country toggles whether the page can
 * move next. Changing the language starts a virtual hook without awaiting it. FillSettingsItems
 * must finish before the defaults are set, because the defaults are read from the lists it fills.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.Models;
using VelvaVan.Standard.Models.Contracts;
using Pelvilix.Data.Constants;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Extensions;
using Pelvilix.MVVM;

namespace VelvaVan.UI.ViewModels
{
    public class BaseSettingsViewModel : BaseApplicationViewModel
    {
        #region -- Public properties --

        public IList<IPickerItemModel> Countries { get; set; }
        public IList<IPickerItemModel> Languages { get; set; }
        public IList<IPickerItemModel> TimeZones { get; set; }
        public IList<IPickerItemModel> Units { get; set; }
        public IList<IPickerItemModel> Currencies { get; set; }

        public CountryItemViewModel SelectedCountry
        {
            get => _SelectedCountry;
            // IsCanMoveNext follows the country: it is true whenever a country is set and false
            // once it is cleared.
            set => SetProperty(ref _SelectedCountry, value, nameof(SelectedCountry), () => IsCanMoveNext = (SelectedCountry != null));
        }

        public PickerItemViewModel<VelvaVan.Standard.Models.Web.Responses.LanguageResponse> SelectedLanguage
        {
            get => _SelectedLanguage;
            // The callback starts OnLanguageChangedProtected for derived pages.
            set => SetProperty(ref _SelectedLanguage, value, nameof(SelectedLanguage), OnLanguageChanged);
        }

        public PickerItemViewModel<TimeZoneModel> SelectedTimeZone
        {
            get => _SelectedTimeZone;
            set => SetProperty(ref _SelectedTimeZone, value, nameof(SelectedTimeZone));
        }

        public PickerItemViewModel<UnitModel> SelectedUnit
        {
            get => _SelectedUnit;
            set => SetProperty(ref _SelectedUnit, value);
        }

        public PickerItemViewModel<CurrencyModel> SelectedCurrency
        {
            get => _SelectedCurrency;
            set => SetProperty(ref _SelectedCurrency, value);
        }

        #endregion

        #region -- Overrides --

        protected override async Task OnNavigatedProtected(object p)
        {
            // The base navigation runs first, then the lists load, then the defaults are read from
            // those lists.
            await base.OnNavigatedProtected(p);
            await FillSettingsItems().ConfigureAwait(false);
            // The English default is written to the field directly, so OnLanguageChanged does not
            // fire during setup; it stays null if the loaded languages lack English, and this
            // throws if they failed to load, before any default below is set.
            _SelectedLanguage = (PickerItemViewModel<VelvaVan.Standard.Models.Web.Responses.LanguageResponse>)Languages.FirstOrDefault(x => x.Option == Pelvilix.Data.Constants.Constants.Languages().First(y => y.Language == Pelvilix.Enums.enLanguage.English).TwoLetterIso);
            // A manual notification is needed because the field was written directly.
            RaisePropertyChanged(nameof(SelectedLanguage));
            // The defaults are the first time zone, the first unit and the second currency entry;
            // ElementAt throws if fewer than two currencies exist.
            SelectedTimeZone = (PickerItemViewModel<TimeZoneModel>)TimeZones.First();
            SelectedUnit = (PickerItemViewModel<UnitModel>)Units.First();
            SelectedCurrency = (PickerItemViewModel<CurrencyModel>)Currencies.ElementAt(1);
        }

        #endregion

        #region -- Protected API --

        protected async Task FillSettingsItems()
        {
            // The using scope spans the whole load, so disposal runs whether loading completes or
            // throws.
            using (new ExecuteWithIsBusyOnTheCurrentPage(nameof(FillSettingsItems)))
            {
                // Both requests start before any await, so they run at the same time; the later
                // awaits only read results that are already complete.
                var getCountriesTask = _userService.GetCountries();
                var getLanguagesTask = _userService.GetLanguages();
                await Task.WhenAll(getCountriesTask, getLanguagesTask).ConfigureAwait(false);
                var responseCountries = await getCountriesTask;
                var responseLanguages = await getLanguagesTask;
                // A failed response leaves the previous list in place (null on the first load) and
                // raises no notification.
                if (responseCountries.IsSuccess)
                {
                    Countries = responseCountries.Model.Select(x => new CountryItemViewModel(x)).OfType<IPickerItemModel>().ToList();
                    RaisePropertyChanged(nameof(Countries));
                }
                if (responseLanguages.IsSuccess)
                {
                    Languages = responseLanguages.Model.Select(x => new PickerItemViewModel<VelvaVan.Standard.Models.Web.Responses.LanguageResponse>(x)).OfType<IPickerItemModel>().ToList();
                    RaisePropertyChanged(nameof(Languages));
                }
                // These three lists come from constant key/value tables and are rebuilt on every
                // call, regardless of how the service calls turned out.
                TimeZones = CommonConstants.TimeZones().Select(x => new PickerItemViewModel<TimeZoneModel>(new TimeZoneModel(x.Key, x.Value))).OfType<IPickerItemModel>().ToList();
                RaisePropertyChanged(nameof(TimeZones));
                Units = CommonConstants.Units().Select(x => new PickerItemViewModel<UnitModel>(new UnitModel(x.Key, x.Value))).OfType<IPickerItemModel>().ToList();
                RaisePropertyChanged(nameof(Units));
                Currencies = CommonConstants.Currencies().Select(x => new PickerItemViewModel<CurrencyModel>(new CurrencyModel(x.Key, x.Value))).OfType<IPickerItemModel>().ToList();
                RaisePropertyChanged(nameof(Currencies));
            }
        }

        /// <summary>
        /// Empty by default; derived pages override it to react to a new language.
        /// </summary>
        protected virtual Task OnLanguageChangedProtected() => Task.CompletedTask;

        #endregion

        #region -- Private helpers --

        /// <summary>
        /// The setter cannot await, so the hook is fired and forgotten and the setter returns at
        /// once.
        /// </summary>
        void OnLanguageChanged() => OnLanguageChangedProtected().SafeFireAndForget();

        #endregion

        CountryItemViewModel _SelectedCountry;
        PickerItemViewModel<VelvaVan.Standard.Models.Web.Responses.LanguageResponse> _SelectedLanguage;
        PickerItemViewModel<TimeZoneModel> _SelectedTimeZone;
        PickerItemViewModel<UnitModel> _SelectedUnit;
        PickerItemViewModel<CurrencyModel> _SelectedCurrency;
    }
}
