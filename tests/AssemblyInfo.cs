using Xunit;

// The parts' tests share one process under Mono: its WinForms message loop, the user folders some
// tests point elsewhere for a while, and Loc's tables. They run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
