using Xunit;

// The tests build Windows Forms windows and native-backed objects (GDI+, log server, shared
// memory); Mono's Windows Forms and the stand-ins are not meant for several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
