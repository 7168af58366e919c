using Xunit;

// The tests point the user data folder at a temporary one through the environment, which the
// whole process shares.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
