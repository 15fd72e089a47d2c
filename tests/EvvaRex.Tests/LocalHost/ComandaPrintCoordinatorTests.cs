/*
 * Checks that ComandaPrintCoordinator frees a document for the next print when a print's start
 * notice fails. The test uses an event sender that throws once its token is cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.WebApi.LocalHost.Printing;
using HotChocolate.Subscriptions;
using Xunit;

namespace EvvaRex.Tests.LocalHost
{
    public class ComandaPrintCoordinatorTests
    {
        // honours the request's token, as the event bus does
        private sealed class Sender : ITopicEventSender
        {
            public ValueTask SendAsync<TMessage>(string topicName, TMessage message, CancellationToken cancellationToken = default)
            {
                cancellationToken.ThrowIfCancellationRequested();
                return ValueTask.CompletedTask;
            }
            public ValueTask CompleteAsync(string topicName) => ValueTask.CompletedTask;
        }

        [Fact]
        public async Task A_print_whose_start_notice_fails_leaves_the_document_free_for_the_next_print()
        {
            var coordinator = new ComandaPrintCoordinator();
            var credentials = new UserCredentials { CustomerId = "T1", Usuario = "ana" };
            // Every print gets an already-cancelled token, so the sender throws on the start
            // notice.
            Task Print() => coordinator.RunPrintAsync(new Sender(), credentials, "", 5, "D9", default, null, null, new CancellationToken(true));

            // The first print must fail by cancellation.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(Print);
            // refused as "being printed by ana" when the first print kept its lock
            await Assert.ThrowsAnyAsync<OperationCanceledException>(Print);
        }
    }
}
