/*
 * Checks that worker threads building the same sync request at the same time all receive one
 * cached splitter. A splitter whose constructor waits at a four-party barrier keeps every builder
 * inside construction until all four have entered, so all four builds really overlap. The test
 * then compares the built objects and releases the request.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LORDAVIO.Client.QueueManager;
using Xunit;

namespace LORDAVIO.Tests.Sync
{
    public class QueueRulesTests
    {
        // Its constructor lets no instance finish until four are being built at once: the request
        // worker and the three task workers building one uncached request (as after a restart).
        public class GateSplitter : SyncRequestSplitter
        {
            /// <summary>
            /// Static, so the four instances built on different threads meet at the same barrier.
            /// </summary>
            internal static readonly Barrier Gate = new Barrier(4);
            /// <summary>
            /// If fewer than four constructions overlap, the wait gives up after 5 seconds and
            /// construction goes on, so the test cannot hang.
            /// </summary>
            public GateSplitter() { Gate.SignalAndWait(5000); }
            public override TimestampDirectionType TimestampDirectionType => TimestampDirectionType.Latest;
            public override SaveTimestampType SaveTimestampType => SaveTimestampType.DoNotSave;
            public override long GetTimeStamp() => 0;
            public override void SaveTimestamp(SyncResultItem syncResult) { }
            public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks() => new SyncTaskExecuter[0];
        }

        [Fact]
        public void Workers_building_one_request_at_once_share_one_cached_splitter()
        {
            // The splitter type is named by its assembly-qualified name, which is how BuildRequest
            // finds the type to construct.
            var request = new SyncRequest { Id = 9001, SplitterObjectType = typeof(GateSplitter).AssemblyQualifiedName };

            // LongRunning gives each build its own thread, so all four can be blocked at the
            // barrier at once.
            var workers = Enumerable.Range(0, 4).Select(_ => Task.Factory.StartNew(
                () => QueueManagerUtilities.BuildRequest(request), TaskCreationOptions.LongRunning)).ToArray();
            Task.WaitAll(workers);

            // Assert.Single fails if any worker got a different instance.
            var splitter = Assert.Single(workers.Select(t => t.Result).Distinct());
            // A later build of the same request still returns the cached instance.
            Assert.Same(splitter, QueueManagerUtilities.BuildRequest(request));
            QueueManagerUtilities.RequestFinished(request);
        }
    }
}
