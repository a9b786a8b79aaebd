using Xunit;

// Windows Forms under Mono: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
