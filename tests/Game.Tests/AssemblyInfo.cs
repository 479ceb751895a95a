using Xunit;

// The engine stand-in's frame loop and the game's singletons are shared by the whole run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
