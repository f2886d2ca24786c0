using Xunit;

// The engine, GameManager and the prefs are shared static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
