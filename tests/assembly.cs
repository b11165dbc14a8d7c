using Xunit;

// The program keeps its state in statics, as the engine scripts do: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
