/*
 * Project-info step that re-validates the project name on every change and copies that result into
 * the step's IsValid flag. The country and phone-code lists are plain bindable holders, and the
 * selected country plays no part in validity.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using VelvaVan.Standard.Models.Contracts;

namespace VelvaVan.UI.ViewModels.Projects;

public class CreateProjectInfoStepViewModel : BaseValidatableStepperItemViewModel
{
    private string _ProjectName = string.Empty;

    public string ProjectName
    {
        get { return _ProjectName; }
        // Each change re-runs Validate, so IsValidProjectName and IsValid follow the name as it is
        // typed.
        set { SetProperty(ref _ProjectName, value, () => Validate()); }
    }

    private bool _WasVisitedProjectName = true;

    public bool WasVisitedProjectName
    {
        get { return _WasVisitedProjectName; }
        // Toggling this flag also triggers Validate, although the validation itself does not read
        // it.
        set { SetProperty(ref _WasVisitedProjectName, value, () => Validate()); }
    }

    private bool _IsValidProjectName = true;

    public bool IsValidProjectName
    {
        get { return _IsValidProjectName; }
        set { SetProperty(ref _IsValidProjectName, value); }
    }

    private CountryItemViewModel _SelectedCountry;

    public CountryItemViewModel SelectedCountry
    {
        get { return _SelectedCountry; }
        set { SetProperty(ref _SelectedCountry, value); }
    }

    private List<IPickerItemModel> _Countries;

    public List<IPickerItemModel> Countries
    {
        get { return _Countries; }
        set { SetProperty(ref _Countries, value); }
    }

    private List<IPickerItemModel> _CountryPhoneCodes;

    public List<IPickerItemModel> CountryPhoneCodes
    {
        get { return _CountryPhoneCodes; }
        set { SetProperty(ref _CountryPhoneCodes, value); }
    }

    public override void ClearData()
    {
    }

    public override Task Validate()
    {
        // A blank or whitespace-only name fails before the regex runs, because && short-circuits;
        // any other name must match the whole pattern.
        IsValidProjectName = !string.IsNullOrWhiteSpace(ProjectName) &&
                         Regex.Match(ProjectName, "^[\\w-!,.\\u2018\\u2019\\u201A\\u201b\\u2032'&\\s]+$").Success;

        // Step validity rests on the name alone.
        IsValid = IsValidProjectName;

        return Task.CompletedTask;
    }
}
