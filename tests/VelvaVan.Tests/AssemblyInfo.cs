using Xunit;

// The app's dependency container, Xamarin.Forms and the device stand-in are one per process, so
// the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
