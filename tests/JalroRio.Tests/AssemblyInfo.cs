using Xunit;

// The tests share Program's static members, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
