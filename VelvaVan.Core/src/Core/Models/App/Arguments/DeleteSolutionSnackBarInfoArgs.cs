/*
 * Immutable record pairing a solution Guid with a CancellationTokenSource that the receiver can
 * cancel.
 */
using System;
using System.Threading;

namespace VelvaVan.Core.Models.App.Arguments;

public record DeleteSolutionSnackBarInfoArgs(
    Guid IdSolution,
    CancellationTokenSource CancellationTokenSource);
