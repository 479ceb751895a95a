using Xunit;

// Start's runs are processes of their own and go side by side; the tests in this process share the engine
// stand-in's frame loop and the game's singletons, so each of them stands in a collection that runs alone.
[assembly: CollectionBehavior(MaxParallelThreads = 4)]
