using Xunit;

// Every host in this process reads its database through the static ObjMem.DefaultConnection,
// so the test classes, each with a host of its own, run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
