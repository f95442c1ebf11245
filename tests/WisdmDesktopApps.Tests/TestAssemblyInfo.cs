using Xunit;

// The tests share the programs' settings file, lookup caches and WinForms state: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
