using Xunit;

// Every host in this process reads the database from the static ObjMem.DefaultConnection, which the
// newest host sets: fixtures of two test classes must not live at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
