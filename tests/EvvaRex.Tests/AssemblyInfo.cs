// Several tests set process-wide state of the program (Cx's context factory, files beside the program),
// so the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
