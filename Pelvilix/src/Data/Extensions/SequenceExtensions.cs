using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Pelvilix.Data.Extensions
{
    public static class SequenceExtensions
    {
        private static readonly ConcurrentDictionary<Guid, CancellationTokenSource> _sequences = new ConcurrentDictionary<Guid, CancellationTokenSource>();

        /// <summary>
        /// Cancels the token handed out last for this sequence and hands out a new one, so only the
        /// newest task of a sequence runs to the end.
        /// </summary>
        public static CancellationToken CancelExistedTasksBySequenceID(this Guid sequenceID)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            _sequences.AddOrUpdate(sequenceID, cancellationTokenSource, (id, existed) =>
            {
                existed.Cancel();
                return cancellationTokenSource;
            });

            return cancellationTokenSource.Token;
        }
    }
}
