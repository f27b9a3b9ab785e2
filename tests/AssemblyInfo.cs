using Xunit;

// The game keeps static state (board lists, delegates, the engine's scene), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
