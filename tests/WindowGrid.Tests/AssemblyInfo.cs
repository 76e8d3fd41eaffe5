using Xunit;

// Logger is static and process wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
