using Xunit;

// The engine stand-in keeps the game world in static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
