/*
 * Holds the address fields of a project-creation step as bindable strings, each starting empty and
 * raising change notification through SetPropertyWith.
 */
namespace VelvaVan.UI.ViewModels.Projects;

public class CreateProjectAddressStepViewModel : BaseValidatableStepperItemViewModel
{
    private string _Address1 = string.Empty;

    public string Address1
    {
        get { return _Address1; }
        set { SetPropertyWith(ref _Address1, value); }
    }

    private string _Address2 = string.Empty;

    public string Address2
    {
        get { return _Address2; }
        set { SetPropertyWith(ref _Address2, value); }
    }

    private string _PostalCode = string.Empty;

    public string PostalCode
    {
        get { return _PostalCode; }
        set { SetPropertyWith(ref _PostalCode, value); }
    }

    private string _City = string.Empty;

    public string City
    {
        get { return _City; }
        set { SetPropertyWith(ref _City, value); }
    }

    private string _State = string.Empty;

    public string State
    {
        get { return _State; }
        set { SetPropertyWith(ref _State, value); }
    }

    public CreateProjectAddressStepViewModel()
    {
        // No member here recomputes IsValid, so the step stays valid unless something else changes
        // it.
        IsValid = true;
    }

    /// <summary>
    /// Clearing leaves the address fields untouched.
    /// </summary>
    public override void ClearData()
    {
    }
}
