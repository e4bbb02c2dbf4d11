/*
 * Collects the first-run country, language, time zone, units and currency before the EULA step. On
 * navigation it records the language already applied, then preselects the language that matches
 * the device culture. A language change fetches and applies a localization, then raises
 * ChangeLocale. Apply builds a UserSettings with IsTracked false and stores it in
 * _settingsService.UserSettingsDuringEULA without sending it. It then opens the EULA page, which
 * reads those settings, sets IsTracked and sends them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.Contracts;
using VelvaVan.Standard.Models.Web.Responses;
using Pelvilix.Data.Constants;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Extensions;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;

namespace VelvaVan.UI.ViewModels
{
    public class BeforeStartSettingsPageViewModel : BaseSettingsViewModel
    {
        /// <summary>
        /// The language code that has already been applied. OnLanguageChangedProtected compares
        /// against it to skip a repeat localization, and it stays empty until OnNavigatedProtected
        /// sets it.
        /// </summary>
        string _currentLanguage;

        public BeforeStartSettingsPageViewModel()
        {
            ApplyCommand = new AsyncCommand(nameof(ApplyCommand), OnApplyCommand);
        }

        public ICommand ApplyCommand { get; private set; }

        Task OnApplyCommand()
        {
            // The busy scope is disposed as soon as the NavigateModal task is returned, not when
            // the navigation completes. SelectedCountry is read without a null check, unlike the
            // other selections, which may be null.
            using(new ExecuteWithIsBusyOnTheCurrentPage(nameof(OnApplyCommand), string.Empty, null))
            { 
            // Инициализируем пользовательские настройки, но они пока не будут отправлены на сервер
                UserSettings userSettings = new UserSettings
                {
                    CountryCode = SelectedCountry.Model.Code,
                    Language = SelectedLanguage?.Model.Language,
                    TimeZone = SelectedTimeZone?.Model.Option,
                    Units = SelectedUnit?.Model.Option,
                    Currency = SelectedCurrency?.Model.Option,
                    IsTracked = false
                };

                _settingsService.UserSettingsDuringEULA = userSettings;

                return _navigationService.NavigateModal("csEULAPage");
            }
        }


        protected override Task OnAppearingProtected()
        {
            // Next is enabled only when a country is already selected.
            IsCanMoveNext = SelectedCountry != null;

            return base.OnAppearingProtected();
        }

        protected override Task OnBackCommand()
        {
            // GoToHome is raised before the modal is popped.
            _commandsBus.RaiseCommand(enCommand.GoToHome, null);

            return _navigationService.PopModalAsync();
        }


        protected override async Task OnNavigatedProtected(object p)
        {
            // Once the base has run, SelectedLanguage is read without a null check, so the base
            // navigation must have set it.
            await base.OnNavigatedProtected(p);

            // Сохраняем значение языка по умолчанию
            _currentLanguage = SelectedLanguage.Model.Language;

            // Tries the full culture name first, then the two-letter name. For example, culture
            // "pt-BR" looks for option "pt-BR" and, if that is missing, "pt".
            PickerItemViewModel<LanguageResponse> defaultLanguage = (PickerItemViewModel<LanguageResponse>)Languages.FirstOrDefault(x => x.Option == System.Globalization.CultureInfo.CurrentCulture.Name);

            if (defaultLanguage == null)
                defaultLanguage = (PickerItemViewModel<LanguageResponse>)Languages.FirstOrDefault(x => x.Option == System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName);


            // If neither name matches, the selection set by the base is kept.
            if (defaultLanguage != null)
            {
                SelectedLanguage = defaultLanguage;
            }
        }


        protected override Task OnLanguageChangedProtected()
        {
            // Язык может поменяться до Applay, например во время Until

            IsBusy = true;

            return Task.Run(async () => // async не дает корректно обновиться значку busy в UI
            {
                try
                {
                    // Nothing happens when no language is selected or the code equals the one
                    // already applied.
                    if (SelectedLanguage != null && SelectedLanguage.Model.Language != _currentLanguage)
                    {
                        // An empty _currentLanguage means OnNavigatedProtected has not recorded a
                        // language yet, so changes made before then are ignored.
                        if (!string.IsNullOrEmpty(_currentLanguage))
                        {
                            _currentLanguage = SelectedLanguage.Model.Language;

                            enLanguage? selectedLanguageValue;

                            if (!string.IsNullOrEmpty(_currentLanguage))
                            {
                                // Matches on the first two characters: "de-AT" looks up "de", and
                                // a code with no match falls back to English. A one-character code
                                // makes Substring throw, and the catch below logs it.
                                var localizationInfo = Constants.Languages().FirstOrDefault(x => x.TwoLetterIso == _currentLanguage.Substring(0, 2));

                                if (localizationInfo == null)
                                    selectedLanguageValue = enLanguage.English;
                                else
                                    selectedLanguageValue = localizationInfo.Language;
                            }
                            else
                            {
                                selectedLanguageValue = enLanguage.English;
                            }


                            // Выполняем локализацию из локального хранилища или с сервера
                            var isLocalized = await _userService.GetAndApplyLocalization(_currentLanguage, selectedLanguageValue.Value);
                            // _currentLanguage has already been updated, so when localization
                            // fails the locale is not changed and the same code is not retried.
                            if (isLocalized)
                            {
                                _commandsBus.RaiseCommand(enCommand.ChangeLocale, selectedLanguageValue.Value);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged and the user sees no alert; the finally block still
                    // clears IsBusy.
                    LogService.Log(ex);
                }
                finally
                {
                    IsBusy = false;
                }
            });
        }
    }
}
