using Xunit;

// libgdiplus is not safe when several threads draw or measure text at once (a native crash was
// seen under Mono), so the tests of each assembly run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
