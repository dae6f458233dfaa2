using Xunit;

// The phone stand-in's host and the app's environment are process-wide: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
