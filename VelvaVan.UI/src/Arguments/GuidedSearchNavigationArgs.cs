/*
 * Navigation arguments that carry the selected guided-search option as the base payload, together
 * with the root option tree it came from.
 */
using VelvaVan.UI.ViewModels;
using Pelvilix.Models;

namespace VelvaVan.UI.Arguments;

public class GuidedSearchNavigationArgs: NavigationArgs<OptionItemViewModel>
{
    public GuidedSearchNavigationArgs(OptionItemViewModel selectedOption, GuidedSearchItemViewModel rootOptions) : base(selectedOption)
    {
        RootOptions = rootOptions;
    }

    public GuidedSearchItemViewModel RootOptions { get; }
}
