/*
 * Immutable progress snapshot with an index and total, an optional title, and a cancel button
 * shown by default.
 */
using System;

namespace VelvaVan.Core.Models.App.Arguments;

public record ProgressInfoArgs(
    double Progress,
    int CurrentIndex,
    int TotalCount,
    string Title = "",
    bool IsCancelButtonVisible = true);
